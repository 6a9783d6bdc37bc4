using Entities.Entities;
using Microsoft.EntityFrameworkCore;

namespace Entities;

/// <summary>
/// The HQ database: one set a table.
/// </summary>
public class AppDbContext : DbContext
{
    /// <summary>
    /// Provider and connection come in through the options, so the context never chooses a database
    /// itself.
    /// </summary>
    public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
    {
    }

    /// <summary>
    /// By EF Core convention each set name is also its table name, so renaming a property renames
    /// the table it maps to. For that reason the singular and underscored names, such as
    /// ClinicalStatus, UnitsOfMeasure and SecuritySystemRole_Permissions, stay as written even
    /// though they differ from the entity type names.
    /// </summary>
    public DbSet<B2bpriceList> B2bpriceLists { get; set; }

    public DbSet<B2cpriceList> B2cpriceLists { get; set; }

    public DbSet<BuyerPlan> BuyerPlans { get; set; }

    public DbSet<Cause> Causes { get; set; }

    public DbSet<City> Cities { get; set; }

    public DbSet<ClinicalParameter> ClinicalParameters { get; set; }

    public DbSet<ClinicalStatus> ClinicalStatus { get; set; }

    public DbSet<ClusterCategory> ClusterCategories { get; set; }

    public DbSet<Color> Colors { get; set; }

    public DbSet<ColorGroup> ColorGroups { get; set; }

    public DbSet<Company> Companies { get; set; }

    public DbSet<CompanyType> CompanyTypes { get; set; }

    public DbSet<Composition> Compositions { get; set; }

    public DbSet<Contact> Contacts { get; set; }

    public DbSet<Country> Countries { get; set; }

    public DbSet<CountryVat> CountryVats { get; set; }

    public DbSet<CountryVatRule> CountryVatRules { get; set; }

    public DbSet<CurrenciesRate> CurrenciesRates { get; set; }

    public DbSet<Currency> Currencies { get; set; }

    public DbSet<CurrencyDivision> CurrencyDivisions { get; set; }

    public DbSet<CustomResource> CustomResources { get; set; }

    public DbSet<CustomsCode> CustomsCodes { get; set; }

    public DbSet<DefaultCause> DefaultCauses { get; set; }

    public DbSet<DeliveryDocument> DeliveryDocuments { get; set; }

    public DbSet<DeliveryDocumentDetail> DeliveryDocumentDetails { get; set; }

    public DbSet<DeliveryDocumentSn> DeliveryDocumentSns { get; set; }

    public DbSet<DiscountCause> DiscountCauses { get; set; }

    public DbSet<EntranceGood> EntranceGoods { get; set; }

    public DbSet<EntranceGoodsDistribution> EntranceGoodsDistributions { get; set; }

    public DbSet<EntranceGoodsOrderDetail> EntranceGoodsOrderDetails { get; set; }

    public DbSet<EntranceGoodsOrderSn> EntranceGoodsOrderSns { get; set; }

    public DbSet<Event> Events { get; set; }

    public DbSet<Feature> Features { get; set; }

    public DbSet<FeatureValue> FeatureValues { get; set; }

    public DbSet<FidelityCard> FidelityCards { get; set; }

    public DbSet<FidelityCardType> FidelityCardTypes { get; set; }

    public DbSet<FidelityRedemptionRule> FidelityRedemptionRules { get; set; }

    public DbSet<FidelityRedemptionType> FidelityRedemptionTypes { get; set; }

    public DbSet<FidelityTransaction> FidelityTransactions { get; set; }

    public DbSet<FiscalExpenseType> FiscalExpenseTypes { get; set; }

    public DbSet<GoodsAppearance> GoodsAppearances { get; set; }

    public DbSet<IntegrationTimestamp> IntegrationTimestamps { get; set; }

    public DbSet<Inventory> Inventories { get; set; }

    public DbSet<InventoryContainer> InventoryContainers { get; set; }

    public DbSet<InventoryDetail> InventoryDetails { get; set; }

    public DbSet<Invoice> Invoices { get; set; }

    public DbSet<InvoiceDetail> InvoiceDetails { get; set; }

    public DbSet<InvoiceNumberRule> InvoiceNumberRules { get; set; }

    public DbSet<ItemTemplate> ItemTemplates { get; set; }

    public DbSet<ItemTemplateRowType> ItemTemplateRowTypes { get; set; }

    public DbSet<LabelType> LabelTypes { get; set; }

    public DbSet<Language> Languages { get; set; }

    public DbSet<Layout> Layouts { get; set; }

    public DbSet<License> Licenses { get; set; }

    public DbSet<Linkage> Linkages { get; set; }

    public DbSet<Material> Materials { get; set; }

    public DbSet<MoneyMovement> MoneyMovements { get; set; }

    public DbSet<MoneyMovementType> MoneyMovementTypes { get; set; }

    public DbSet<Movement> Movements { get; set; }

    public DbSet<MovementDiscount> MovementDiscounts { get; set; }

    public DbSet<MovementSn> MovementSns { get; set; }

    public DbSet<Order> Orders { get; set; }

    public DbSet<OrderAction> OrderActions { get; set; }

    public DbSet<OrderActionDetail> OrderActionDetails { get; set; }

    public DbSet<OrderDetail> OrderDetails { get; set; }

    public DbSet<OrderDetailCustomization> OrderDetailCustomizations { get; set; }

    public DbSet<OrderDetailDiscount> OrderDetailDiscounts { get; set; }

    public DbSet<OrderDetailGlass> OrderDetailGlasses { get; set; }

    public DbSet<OrderType> OrderTypes { get; set; }

    public DbSet<OriginCountry> OriginCountries { get; set; }

    public DbSet<PaymentType> PaymentTypes { get; set; }

    public DbSet<PosPaymentType> PosPaymentTypes { get; set; }

    public DbSet<Prescriber> Prescribers { get; set; }

    public DbSet<PriceList> PriceLists { get; set; }

    public DbSet<PriceListsDetail> PriceListsDetails { get; set; }

    public DbSet<Producer> Producers { get; set; }

    public DbSet<ProducerLine> ProducerLines { get; set; }

    public DbSet<ProducerType> ProducerTypes { get; set; }

    public DbSet<Product> Products { get; set; }

    public DbSet<ProductAttributes0> ProductAttributes0 { get; set; }

    public DbSet<ProductAttributes1> ProductAttributes1 { get; set; }

    public DbSet<ProductAttributes2> ProductAttributes2 { get; set; }

    public DbSet<ProductAttributes3> ProductAttributes3 { get; set; }

    public DbSet<ProductAttributes4> ProductAttributes4 { get; set; }

    public DbSet<ProductAttributes5> ProductAttributes5 { get; set; }

    public DbSet<ProductAttributes6> ProductAttributes6 { get; set; }

    public DbSet<ProductAttributes7> ProductAttributes7 { get; set; }

    public DbSet<ProductAttributes8> ProductAttributes8 { get; set; }

    public DbSet<ProductAttributes9> ProductAttributes9 { get; set; }

    public DbSet<ProductContainer> ProductContainers { get; set; }

    public DbSet<ProductContainerDetail> ProductContainerDetails { get; set; }

    public DbSet<ProductContainerType> ProductContainerTypes { get; set; }

    public DbSet<ProductContainersSn> ProductContainersSns { get; set; }

    public DbSet<ProductFamily> ProductFamilies { get; set; }

    public DbSet<Promotion> Promotions { get; set; }

    public DbSet<PromotionDetail> PromotionDetails { get; set; }

    public DbSet<PromotionDetailsExcluded> PromotionDetailsExcludeds { get; set; }

    public DbSet<PromotionStore> PromotionStores { get; set; }

    public DbSet<PromotionType> PromotionTypes { get; set; }

    public DbSet<Prospect> Prospects { get; set; }

    public DbSet<PurchaseOrder> PurchaseOrders { get; set; }

    public DbSet<PurchaseOrderProduct> PurchaseOrderProducts { get; set; }

    public DbSet<PurchaseOrderState> PurchaseOrderStates { get; set; }

    public DbSet<PurchaseOrderStyle> PurchaseOrderStyles { get; set; }

    public DbSet<PurchaseOrderType> PurchaseOrderTypes { get; set; }

    public DbSet<Receipt> Receipts { get; set; }

    public DbSet<ReceiptDiscount> ReceiptDiscounts { get; set; }

    public DbSet<ReceiptPayment> ReceiptPayments { get; set; }

    public DbSet<ReorderPoint> ReorderPoints { get; set; }

    public DbSet<Report> Reports { get; set; }

    public DbSet<ReportParameter> ReportParameters { get; set; }

    public DbSet<ReturnProductReason> ReturnProductReasons { get; set; }

    public DbSet<SaleTarget> SaleTargets { get; set; }

    public DbSet<Season> Seasons { get; set; }

    public DbSet<Seasonality> Seasonalities { get; set; }

    public DbSet<SecuritySystemPermission> SecuritySystemPermissions { get; set; }

    public DbSet<SecuritySystemPermissionsCategory> SecuritySystemPermissionsCategories { get; set; }

    public DbSet<SecuritySystemRole> SecuritySystemRole { get; set; }

    /// <summary>
    /// The underscored set name is the table name; the entity type is SecuritySystemRolePermission.
    /// </summary>
    public DbSet<SecuritySystemRolePermission> SecuritySystemRole_Permissions { get; set; }

    public DbSet<SecuritySystemUser> SecuritySystemUser { get; set; }

    public DbSet<SecuritySystemUserUsersSecuritySystemRoleRole> SecuritySystemUserUsers_SecuritySystemRoleRoles { get; set; }

    public DbSet<SecuritySystemUserUsersStore> SecuritySystemUserUsers_Stores { get; set; }

    public DbSet<Session> Sessions { get; set; }

    public DbSet<SharedContact> SharedContacts { get; set; }

    public DbSet<Size> Sizes { get; set; }

    public DbSet<SizeClass> SizeClasses { get; set; }

    public DbSet<Store> Stores { get; set; }

    public DbSet<StoreBrand> StoreBrands { get; set; }

    public DbSet<StoreCluster> StoreClusters { get; set; }

    public DbSet<StoreClusterDetail> StoreClusterDetails { get; set; }

    public DbSet<StoreDayClose> StoreDayCloses { get; set; }

    public DbSet<StoreDayCloseVat> StoreDayCloseVats { get; set; }

    public DbSet<StoreLayout> StoreLayouts { get; set; }

    public DbSet<StoreMonthClose> StoreMonthCloses { get; set; }

    public DbSet<StoreOrder> StoreOrders { get; set; }

    public DbSet<StoreOrderDetail> StoreOrderDetails { get; set; }

    public DbSet<StoreProducerLine> StoreProducerLines { get; set; }

    public DbSet<Style> Styles { get; set; }

    public DbSet<StyleBarcode> StyleBarcodes { get; set; }

    public DbSet<SyncStore> SyncStores { get; set; }

    public DbSet<TableUpdate> TableUpdates { get; set; }

    public DbSet<Theme> Themes { get; set; }

    public DbSet<TileMenuCategory> TileMenuCategories { get; set; }

    public DbSet<TileMenuStyle> TileMenuStyles { get; set; }

    public DbSet<Time> Times { get; set; }

    public DbSet<TransactionsSignature> TransactionsSignatures { get; set; }

    public DbSet<Translation> Translations { get; set; }

    public DbSet<UnitsOfMeasure> UnitsOfMeasure { get; set; }

    public DbSet<Vat> Vats { get; set; }

    public DbSet<Voucher> Vouchers { get; set; }

    public DbSet<VoucherGenerator> VoucherGenerators { get; set; }

    public DbSet<VoucherMovement> VoucherMovements { get; set; }

    public DbSet<WarehouseType> WarehouseTypes { get; set; }

    public DbSet<WorkPreparedContact> WorkPreparedContacts { get; set; }

    public DbSet<Zone> Zones { get; set; }

    /// <summary>
    /// Only the keys and relationships below are configured by name. Every other entity relies on
    /// convention: a key property called Id or type name plus Id, and columns named after
    /// properties.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // WorkPreparedContacts only reads the rows of the contacts sync query.
        modelBuilder.Entity<WorkPreparedContact>().HasNoKey();

        // Explicit keys. Most names here break the Id or type-name-plus-Id pattern that convention
        // looks for, e.g. EntranceGoodsId on type EntranceGood. Dropping one of these lines can
        // leave a type without a key and fail model building.
        modelBuilder.Entity<DeliveryDocumentDetail>().HasKey(x => x.DeliveryDocumentDetailsId);
        modelBuilder.Entity<DeliveryDocumentSn>().HasKey(x => x.DeliveryDocumentSnid);
        modelBuilder.Entity<EntranceGood>().HasKey(x => x.EntranceGoodsId);
        // FidelityCard reuses ContactId as its key, so a contact has at most one card; see the
        // one-to-one below.
        modelBuilder.Entity<FidelityCard>().HasKey(x => x.ContactId);
        modelBuilder.Entity<FidelityTransaction>().HasKey(x => x.TransactionId);
        // Composite key: one row per Partner and EntityName pair. Convention never builds
        // composite keys, so this line is required.
        modelBuilder.Entity<IntegrationTimestamp>().HasKey(x => new { x.Partner, x.EntityName });
        modelBuilder.Entity<MovementSn>().HasKey(x => x.MovementSnid);
        modelBuilder.Entity<OrderDetailDiscount>().HasKey(x => x.OrderDiscountId);
        // Keyed by OrderDetailId, so each order detail has at most one glass row.
        modelBuilder.Entity<OrderDetailGlass>().HasKey(x => x.OrderDetailId);
        modelBuilder.Entity<PriceListsDetail>().HasKey(x => x.PriceListDetailId);
        modelBuilder.Entity<ProductContainerDetail>().HasKey(x => x.ProductContainerRowId);
        modelBuilder.Entity<ProductContainersSn>().HasKey(x => x.ProductContainerSnid);
        modelBuilder.Entity<Prospect>().HasKey(x => x.ProspectsId);
        // Guid keys named with a Guid suffix; the relationships below reuse the same names as
        // foreign keys.
        modelBuilder.Entity<PurchaseOrder>().HasKey(x => x.PurchaseOrderGuid);
        modelBuilder.Entity<PurchaseOrderProduct>().HasKey(x => x.PurchaseOrderProductGuid);
        modelBuilder.Entity<PurchaseOrderStyle>().HasKey(x => x.PurchaseOrderStyleGuid);
        // Keyed by the DateTime itself, so two rows may only share a date if their time parts
        // differ.
        modelBuilder.Entity<Time>().HasKey(x => x.PkDate);
        modelBuilder.Entity<TransactionsSignature>().HasKey(x => x.TransactionSignatureId);
        // String keys: voucher codes and movement numbers must be unique and cannot be null.
        modelBuilder.Entity<Voucher>().HasKey(x => x.VoucherCode);
        modelBuilder.Entity<VoucherMovement>().HasKey(x => x.MovementNumber);

        // One-to-one with Contact as principal; the card's key doubles as the foreign key.
        // WithOne() gives no inverse navigation, so a card cannot reach its contact.
        modelBuilder.Entity<Contact>().HasOne(x => x.FidelityCard).WithOne().HasForeignKey<FidelityCard>(x => x.ContactId);
        // WithOne() without a navigation: children hold only the foreign key, not a reference back
        // to the parent.
        modelBuilder.Entity<PurchaseOrder>().HasMany(x => x.PurchaseOrderProducts).WithOne().HasForeignKey(x => x.PurchaseOrderGuid);
        modelBuilder.Entity<PurchaseOrderProduct>().HasMany(x => x.PurchaseOrderStyles).WithOne().HasForeignKey(x => x.PurchaseOrderProductGuid);
        // Stated explicitly because the foreign key name EntranceGoodsId does not match the type
        // name EntranceGood. The key is a non-nullable Guid, so the relationship is required.
        modelBuilder.Entity<EntranceGood>().HasMany(x => x.EntranceGoodsOrderDetails).WithOne().HasForeignKey(x => x.EntranceGoodsId);
        modelBuilder.Entity<EntranceGoodsOrderDetail>().HasMany(x => x.Movements).WithOne().HasForeignKey(x => x.EntranceGoodsOrderDetailId);
        // Two relationships join the same pair of types, DeliveryDocumentDetail and Movement. Each
        // needs its own foreign key, so a movement can point to one detail through
        // DeliveryDocumentDetailsId and to another through EntranceGoodsDeliveryDetailId. Both
        // keys are nullable, so either link may be absent.
        modelBuilder.Entity<DeliveryDocumentDetail>().HasMany(x => x.MovementDeliveryDocumentDetails).WithOne().HasForeignKey(x => x.DeliveryDocumentDetailsId);
        modelBuilder.Entity<DeliveryDocumentDetail>().HasMany(x => x.MovementEntranceGoodsDeliveryDetails).WithOne().HasForeignKey(x => x.EntranceGoodsDeliveryDetailId);
    }
}
