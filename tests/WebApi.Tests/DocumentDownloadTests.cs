/*
 * Integration tests for the download endpoints for orders, purchase orders, reorder points,
 * containers, store orders, promotions, layouts, delivery documents, entrance goods and sync
 * flags. Each test seeds rows dated around a base day, then reads the endpoint with lastUpdateTime
 * at that day. It checks which rows come back and which child rows come with them. All tests share
 * one database, so store numbers and keys differ per test. Rows dated one day before the base day
 * check the time filter.
 */
using System.Net;
using System.Net.Http.Json;
using Dtos;
using Entities.Entities;

namespace WebApi.Tests;

public class DocumentDownloadTests : IClassFixture<ApiFactory>
{
    /// <summary>
    /// Counts days from the base day that Since uses; a negative value falls before the filter
    /// time.
    /// </summary>
    private static DateTime D(int days) => new DateTime(2024, 1, 1).AddDays(days);
    /// <summary>
    /// Query shared by most downloads: the filter time at D(0), then the first page of up to ten
    /// rows.
    /// </summary>
    private const string Since = "lastUpdateTime=2024-01-01T00:00:00&top=10&skip=0";
    private readonly ApiFactory _api;

    public DocumentDownloadTests(ApiFactory api) => _api = api;

    /// <summary>
    /// Throws on any status that is not a success, so tests that expect 404 use Send.
    /// </summary>
    private Task<List<TDto>> Get<TDto>(string url) => _api.Till().GetFromJsonAsync<List<TDto>>(url);

    private Task<HttpResponseMessage> Send(string url) => _api.Till().GetAsync(url);

    /// <summary>
    /// Both sides are sorted before they are compared, so the order of rows does not matter here.
    /// </summary>
    private static void Same<T>(IEnumerable<T> expected, IEnumerable<T> actual) => Assert.Equal(expected.Order(), actual.Order());

    private static Guid[] Ids(int n) => Enumerable.Range(0, n).Select(_ => Guid.NewGuid()).ToArray();

    [Fact]
    public async Task Job16_OrdersOfTheDeliveryStoreCarryNonZeroLinesWithTheirDiscounts()
    {
        var g = Ids(6);
        // g[0] is the only order for store 160 changed after the time, since g[4] is for store 161
        // and g[5] is older. Its line g[3] has quantity 0 and must not come back.
        _api.Seed(
            new Order { OrderId = g[0], DeliveryStoreId = 160, ModifyTime = D(1), OrderDetails =
            [
                new OrderDetail { OrderDetailId = g[1], OrderedQuantity = 2, OrderDetailDiscounts = [new OrderDetailDiscount { OrderDiscountId = g[2] }] },
                new OrderDetail { OrderDetailId = g[3], OrderedQuantity = 0 }
            ] },
            new Order { OrderId = g[4], DeliveryStoreId = 161, ModifyTime = D(1) },
            new Order { OrderId = g[5], DeliveryStoreId = 160, ModifyTime = D(-1) });

        var orders = await Get<OrderDto>($"api/Orders?{Since}&storeId=160");

        var order = Assert.Single(orders);
        Assert.Equal(g[0], order.OrderId);
        // Only the line with quantity 2 remains, and it carries its discount g[2].
        var line = Assert.Single(order.OrderDetails);
        Assert.Equal(g[1], line.OrderDetailId);
        Assert.Equal(g[2], Assert.Single(line.OrderDetailDiscounts).OrderDiscountId);
    }

    [Fact]
    public async Task Job17_OrderDetailsPagesTheNonZeroLinesOfOneOrderAndAnswers404PastTheEnd()
    {
        var g = Ids(4);
        _api.Seed(new Order { OrderId = g[0], DeliveryStoreId = 170, OrderDetails =
        [
            new OrderDetail { OrderDetailId = g[1], OrderedQuantity = 1 },
            new OrderDetail { OrderDetailId = g[2], OrderedQuantity = 0 },
            new OrderDetail { OrderDetailId = g[3], OrderedQuantity = 3 }
        ] });

        // Of three lines, one has quantity 0. Pages of one row give the two other lines, and
        // skip=2 is past them, so the answer is 404.
        var first = await Get<OrderDetailDto>($"api/OrderDetails/{g[0]}?top=1&skip=0");
        var second = await Get<OrderDetailDto>($"api/OrderDetails/{g[0]}?top=1&skip=1");
        var past = await Send($"api/OrderDetails/{g[0]}?top=1&skip=2");

        // Same ignores order, so the test does not fix which line comes first.
        Same([g[1], g[3]], first.Concat(second).Select(d => d.OrderDetailId));
        Assert.Equal(HttpStatusCode.NotFound, past.StatusCode);
    }

    /// <summary>
    /// Purchase order with a Guid, a store and a state id, modified days after the base day (one by
    /// default).
    /// </summary>
    private static PurchaseOrder Po(Guid id, int store, int? state, int days = 1) =>
        new() { PurchaseOrderGuid = id, StoreId = store, PurchaseOrderStateId = state, ModifyTime = D(days) };

    [Fact]
    public async Task Job18_PurchaseOrdersOfTheStoreInCrtOrSntComeWithBuyerPlanProductsAndStyles()
    {
        var g = Ids(6);
        var created = Po(g[0], 180, 1801);
        created.BuyerPlan = new BuyerPlan { BuyerPlanId = 1801, Name = "SS24" };
        created.PurchaseOrderProducts.Add(new PurchaseOrderProduct { PurchaseOrderProductGuid = g[1], ProductId = "P18",
            PurchaseOrderStyles = [new PurchaseOrderStyle { PurchaseOrderStyleGuid = g[2], StyleId = "S18" }] });
        // State 1801 is CRT and 1802 is SNT. g[3] is SNT and newer, g[4] is for store 181, and
        // g[5] is older.
        _api.Seed(new PurchaseOrderState { PurchaseOrderStateId = 1801, Code = "CRT" }, new PurchaseOrderState { PurchaseOrderStateId = 1802, Code = "SNT" },
            created, Po(g[3], 180, 1802, 2), Po(g[4], 181, 1801), Po(g[5], 180, 1801, -1));

        var orders = await Get<PurchaseOrderDto>($"api/PurchaseOrders?{Since}&storeId=180");

        // The list is compared in order, g[0] from day 1 before g[3] from day 2, not only as a
        // set.
        Assert.Equal([g[0], g[3]], orders.Select(o => o.PurchaseOrderGuid));
        // The buyer plan, products and styles come nested in the first order.
        Assert.Equal("SS24", orders[0].BuyerPlan.Name);
        var product = Assert.Single(orders[0].PurchaseOrderProducts);
        Assert.Equal("P18", product.ProductId);
        Assert.Equal("S18", Assert.Single(product.PurchaseOrderStyles).StyleId);
    }

    [Fact]
    public async Task Job18_PurchaseOrdersLeaveOutOtherAndMissingStates()
    {
        var g = Ids(3);
        // A CLS state and a null state id both drop out, so only the CRT order g[0] remains.
        _api.Seed(new PurchaseOrderState { PurchaseOrderStateId = 1803, Code = "CRT" }, new PurchaseOrderState { PurchaseOrderStateId = 1804, Code = "CLS" },
            Po(g[0], 182, 1803), Po(g[1], 182, 1804), Po(g[2], 182, null));

        var orders = await Get<PurchaseOrderDto>($"api/PurchaseOrders?{Since}&storeId=182");

        Assert.Equal(g[0], Assert.Single(orders).PurchaseOrderGuid);
    }

    /// <summary>
    /// Three rows that put the store in a cluster whose category has the given code; the id serves
    /// as key for all three.
    /// </summary>
    private static object[] Cluster(int id, string code, int store) =>
    [
        new ClusterCategory { ClusterCategoryId = id, Code = code }, new StoreCluster { StoreClusterId = id, ClusterCategoryId = id },
        new StoreClusterDetail { StoreClusterDetailId = id, StoreClusterId = id, StoreId = store }
    ];

    /// <summary>
    /// Reorder point of a cluster, modified days after the base day (one by default).
    /// </summary>
    private static ReorderPoint Rp(int id, int cluster, int days = 1) => new() { ReorderPointId = id, StoreClusterId = cluster, ModifyTime = D(days) };

    [Fact]
    public async Task Job19_ReorderPointsComeFromTheStoresReplenishmentClusterOnly()
    {
        // Store 190 is in DST cluster 1901 and RPL cluster 1902. Point 1901 is on the DST cluster
        // and 1903 is older, so only 1902 comes back.
        _api.Seed([.. Cluster(1901, "DST", 190), .. Cluster(1902, "RPL", 190), Rp(1901, 1901), Rp(1902, 1902), Rp(1903, 1902, -1)]);

        var points = await Get<ReorderPointDto>($"api/ReorderPoints?{Since}&storeId=190");

        Assert.Equal(1902, Assert.Single(points).ReorderPointId);
    }

    [Fact]
    public async Task Job19_ReorderPointsAnswer404WhenTheStoreHasNoReplenishmentCluster()
    {
        // Store 191 has only a DST cluster, so the answer is 404 even though a point exists on
        // that cluster.
        _api.Seed([.. Cluster(1903, "DST", 191), Rp(1904, 1903)]);

        var response = await Send($"api/ReorderPoints?{Since}&storeId=191");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }

    [Fact]
    public async Task Job20_ProductContainersAreTheStoresPilContainersThatAreNotDrafts()
    {
        var g = Ids(5);
        var pil = new ProductContainerType { ProductContainerTypeId = 2001, Code = "PIL" };
        var inv = new ProductContainerType { ProductContainerTypeId = 2002, Code = "INV" };
        // Container of store 200 changed on day 1 unless the call says otherwise.
        ProductContainer C(Guid id, ProductContainerType type, string state, int store = 200, int days = 1) =>
            new() { ProductContainerId = id, ProductContainerType = type, ProductContainerState = state, StoreId = store, ModifyTime = D(days) };
        // Only g[0] is a PIL container that is not DRF, in store 200 and newer than the time; each
        // of the others fails exactly one of these.
        _api.Seed(C(g[0], pil, "SNT"), C(g[1], pil, "DRF"), C(g[2], inv, "SNT"), C(g[3], pil, "SNT", 201), C(g[4], pil, "SNT", days: -1));

        var containers = await Get<ProductContainerDto>($"api/ProductContainers?{Since}&storeId=200");

        Assert.Equal(g[0], Assert.Single(containers).ProductContainerId);
    }

    [Fact]
    public async Task Job21_StoreOrdersOfTheStoreCarryOnlyTheirOwnDetails()
    {
        var g = Ids(6);
        // Store 210 has two orders and g[5] is for store 211. Each order has its own details, and
        // the check is that no order gets another order's details.
        _api.Seed(
            new StoreOrder { StoreOrderId = g[0], DeliveryStoreId = 210, LastUpdateTime = D(1),
                StoreOrderDetails = [new StoreOrderDetail { StoreOrderDetailId = g[1] }, new StoreOrderDetail { StoreOrderDetailId = g[2] }] },
            new StoreOrder { StoreOrderId = g[3], DeliveryStoreId = 210, LastUpdateTime = D(2),
                StoreOrderDetails = [new StoreOrderDetail { StoreOrderDetailId = g[4] }] },
            new StoreOrder { StoreOrderId = g[5], DeliveryStoreId = 211, LastUpdateTime = D(1) });

        var orders = await Get<StoreOrderDto>($"api/StoreOrders?{Since}&storeId=210");

        // Compared in order: g[0] from day 1 before g[3] from day 2.
        Assert.Equal([g[0], g[3]], orders.Select(o => o.StoreOrderId));
        Same([g[1], g[2]], orders[0].StoreOrderDetails.Select(d => d.StoreOrderDetailId));
        Assert.Equal(g[4], Assert.Single(orders[1].StoreOrderDetails).StoreOrderDetailId);
    }

    /// <summary>
    /// Row that links a promotion to a store.
    /// </summary>
    private static PromotionStore Ps(int id, int promotion, int store) => new() { PromotionStoreId = id, PromotionId = promotion, StoreId = store };

    /// <summary>
    /// All details sit on promotion 2201 and differ only by product.
    /// </summary>
    private static PromotionDetail Pd(int id, string product) => new() { PromotionDetailId = id, PromotionId = 2201, ProductId = product };

    [Fact]
    public async Task Job22_StorePromotionsCarryClusterDetailsOwnStoreRowAndExclusions_HeadersAndIdsListThem()
    {
        // Store 220 is in distribution cluster 2201. Promotion 2201 is for stores 220 and 221,
        // 2202 is only for 221, and 2203 is for 220 but older. P22-ALL has no cluster, P22-OWN is
        // in cluster 2201 and P22-OTHER is in 2202.
        _api.Seed(
            new Store { StoreId = 220, DistributionStoreClusterId = 2201 }, new Store { StoreId = 221, DistributionStoreClusterId = 2202 },
            new Product { ProductId = "P22-ALL" }, new Product { ProductId = "P22-OWN", DistributionStoreClusterId = 2201 },
            new Product { ProductId = "P22-OTHER", DistributionStoreClusterId = 2202 },
            new Promotion { PromotionId = 2201, LastUpdateTime = D(1) }, new Promotion { PromotionId = 2202, LastUpdateTime = D(1) },
            new Promotion { PromotionId = 2203, LastUpdateTime = D(-1) },
            Ps(2201, 2201, 220), Ps(2202, 2201, 221), Ps(2203, 2202, 221), Ps(2204, 2203, 220),
            Pd(2201, "P22-ALL"), Pd(2202, "P22-OWN"), Pd(2203, "P22-OTHER"),
            new PromotionDetailsExcluded { PromotionDetailsExcludedId = 2201, PromotionId = 2201 });

        var promotions = await Get<PromotionDto>($"api/Promotions?{Since}&storeId=220");
        var headers = await Get<PromotionDto>("api/Promotions/Headers?storeId=220");
        var ids = await Get<int>("api/Promotions/Ids?storeId=220");

        // The full download gives only 2201. It carries the details for the unclustered and
        // own-cluster products (2201 and 2202, not 2203), its store row for 220 only, and its
        // exclusion row.
        var promotion = Assert.Single(promotions);
        Assert.Equal(2201, promotion.PromotionId);
        Same([2201, 2202], promotion.PromotionDetails.Select(d => d.PromotionDetailId));
        Assert.Equal(2201, Assert.Single(promotion.PromotionStores).PromotionStoreId);
        Assert.Equal(2201, Assert.Single(promotion.PromotionDetailsExcludeds).PromotionDetailsExcludedId);
        // Headers and Ids take no time filter. They list 2201 and the older 2203, both linked to
        // store 220, but not 2202, and headers carry no details.
        Assert.Equal([2201, 2203], headers.Select(h => h.PromotionId));
        Assert.All(headers, h => Assert.Null(h.PromotionDetails));
        Same([2201, 2203], ids);
    }

    [Fact]
    public async Task Job23_StoreLayoutsGiveOnlyTheStoresChangedLayoutsPagedInChangeOrder()
    {
        Layout L(int id, int days) => new() { LayoutId = id, LastUpdateTime = D(days) };
        StoreLayout S(int id, int store, int layout) => new() { StoreLayoutId = id, StoreId = store, LayoutId = layout };
        // Layouts 2301 to 2303 change on days 1 to 3 and 2304 changes before the time. Store 230
        // links to all four; the links of store 231 must not appear.
        _api.Seed(L(2301, 1), L(2302, 2), L(2303, 3), L(2304, -1),
            S(2301, 230, 2303), S(2302, 230, 2301), S(2303, 230, 2304), S(2304, 230, 2302), S(2305, 231, 2301), S(2306, 231, 2302));

        var all = await Get<StoreLayoutDto>($"api/StoreLayouts?{Since}&storeId=230");
        // Uses a date-only lastUpdateTime. A page of one row at skip 1 gives the second row, and
        // skip 3 is past all three rows, so the answer is 404.
        var page = await Get<StoreLayoutDto>($"api/StoreLayouts?lastUpdateTime=2024-01-01&top=1&skip=1&storeId=230");
        var past = await Send($"api/StoreLayouts?lastUpdateTime=2024-01-01&top=10&skip=3&storeId=230");

        // Rows follow the change time of their layout: 2302 (day 1), 2304 (day 2), 2301 (day 3).
        // 2303 drops out because its layout 2304 is old.
        Assert.Equal([2302, 2304, 2301], all.Select(l => l.StoreLayoutId));
        Assert.Equal(2304, Assert.Single(page).StoreLayoutId);
        Assert.Equal(HttpStatusCode.NotFound, past.StatusCode);
    }

    [Fact]
    public async Task Job24_DeliveryDocumentsOfTheStoreEitherWayThenTheirDetailsThenSerials()
    {
        var g = Ids(8);
        // Store 240 sends g[0] and is the destination of g[3]. g[4] involves neither, and g[5] is
        // older. Each detail of g[0] has one serial.
        _api.Seed(
            new DeliveryDocument { DeliveryDocumentId = g[0], StoreId = 240, LastUpdateTime = D(1), DeliveryDocumentDetails =
                [new DeliveryDocumentDetail { DeliveryDocumentDetailsId = g[1] }, new DeliveryDocumentDetail { DeliveryDocumentDetailsId = g[2] }] },
            new DeliveryDocument { DeliveryDocumentId = g[3], StoreId = 1, DestinationStoreId = 240, LastUpdateTime = D(2) },
            new DeliveryDocument { DeliveryDocumentId = g[4], StoreId = 241, DestinationStoreId = 1, LastUpdateTime = D(1) },
            new DeliveryDocument { DeliveryDocumentId = g[5], StoreId = 240, LastUpdateTime = D(-1) },
            new DeliveryDocumentSn { DeliveryDocumentSnid = g[6], DeliveryDocumentDetailsId = g[1] },
            new DeliveryDocumentSn { DeliveryDocumentSnid = g[7], DeliveryDocumentDetailsId = g[2] });

        var documents = await Get<DeliveryDocumentDto>($"api/DeliveryDocuments?storeId=240&{Since}");
        var details = await Get<DeliveryDocumentDetailDto>($"api/DeliveryDocumentDetails?deliveryDocumentId={g[0]}&top=10");
        // Serials are asked for detail g[1] only, so only g[6] comes back.
        var serials = await Get<DeliveryDocumentSnDto>($"api/DeliveryDocumentSN?deliveryDocumentDetailsId={g[1]}&top=10");

        // Both sent and received documents come, compared in order g[0] then g[3].
        Assert.Equal([g[0], g[3]], documents.Select(d => d.DeliveryDocumentId));
        Same([g[1], g[2]], details.Select(d => d.DeliveryDocumentDetailsId));
        Assert.Equal(g[6], Assert.Single(serials).DeliveryDocumentSnid);
    }

    [Fact]
    public async Task Job25_EntranceGoodsOfADocumentAndAggregatesWithEachEntrancesOwnRows()
    {
        var g = Ids(16);
        Guid doc = g[0], detail = g[1], in1 = g[2], in2 = g[3], line = g[4], byLine = g[5], byDetail = g[6];
        // Document doc of store 250 has one detail with movement byDetail. Entrance in1 has an
        // order line with movement byLine; in2 has no lines. g[7] is for store 251 and g[8] is
        // older. Distribution g[13] is tied to in1 and g[14] only to the document. g[15] keys both
        // a movement serial and a discount, which sit in different tables.
        _api.Seed(
            new DeliveryDocument { DeliveryDocumentId = doc, StoreId = 250, LastUpdateTime = D(1), DeliveryDocumentDetails =
                [new DeliveryDocumentDetail { DeliveryDocumentDetailsId = detail, MovementDeliveryDocumentDetails = [new Movement { MovementId = byDetail }] }] },
            new DeliveryDocument { DeliveryDocumentId = g[7], StoreId = 251, LastUpdateTime = D(1) },
            new DeliveryDocument { DeliveryDocumentId = g[8], StoreId = 250, LastUpdateTime = D(-1) },
            new EntranceGood { EntranceGoodsId = in1, DeliveryDocumentId = doc, StoreId = 250, EntranceGoodsOrderDetails =
                [new EntranceGoodsOrderDetail { EntranceGoodsOrderDetailId = line, Movements = [new Movement { MovementId = byLine }] }] },
            new EntranceGood { EntranceGoodsId = in2, DeliveryDocumentId = doc, StoreId = 250 },
            new EntranceGood { EntranceGoodsId = g[9], DeliveryDocumentId = g[7], StoreId = 251 },
            new EntranceGood { EntranceGoodsId = g[10], DeliveryDocumentId = g[8], StoreId = 250, CreateTime = D(-1) },
            new DeliveryDocumentSn { DeliveryDocumentSnid = g[11], DeliveryDocumentDetailsId = detail },
            new EntranceGoodsOrderSn { EntranceGoodsOrderSnId = g[12], EntranceGoodsOrderDetailId = line },
            new EntranceGoodsDistribution { EntranceGoodsDistributionId = g[13], EntranceGoodsId = in1, DeliveryDocumentId = doc },
            new EntranceGoodsDistribution { EntranceGoodsDistributionId = g[14], DeliveryDocumentId = doc },
            new MovementSn { MovementSnid = g[15], MovementId = byLine },
            new MovementDiscount { MovementDiscountId = g[15], MovementId = byLine });

        var entrances = await Get<EntranceGoodDto>($"api/EntranceGoods?deliveryDocumentId={doc}&top=10");
        var aggregates = (await Get<EntranceGoodsAggregateDto>($"api/EntranceGoods/Aggregates?storeId=250&{Since}"))
            .ToDictionary(a => a.EntranceGood.EntranceGoodsId);

        // Both entrances of doc come, and each one gets its own aggregate.
        Same([in1, in2], entrances.Select(e => e.EntranceGoodsId));
        Same([in1, in2], aggregates.Keys);
        var (first, second) = (aggregates[in1], aggregates[in2]);
        // Rows at document level repeat in each aggregate: the document, its detail and the serial
        // of that detail.
        Assert.All([first, second], a =>
        {
            Assert.Equal(doc, a.DeliveryDocument.DeliveryDocumentId);
            Assert.Equal(detail, Assert.Single(a.DeliveryDocumentDetails).DeliveryDocumentDetailsId);
            Assert.Equal(g[11], Assert.Single(a.DeliveryDocumentSns).DeliveryDocumentSnid);
        });
        // in1 gets its own distribution plus the one with no entrance; in2 gets only the latter.
        Same([g[13], g[14]], first.EntranceGoodsDistributions.Select(d => d.EntranceGoodsDistributionId));
        Assert.Equal(line, Assert.Single(first.EntranceGoodsOrderDetails).EntranceGoodsOrderDetailId);
        Assert.Equal(g[12], Assert.Single(first.EntranceGoodsOrderSns).EntranceGoodsOrderSnId);
        // Movements come from both the entrance's order lines and the document's details; in2 only
        // gets the detail's movement.
        Same([byLine, byDetail], first.Movements.Select(m => m.MovementId));
        Assert.Equal(g[15], Assert.Single(first.MovementSns).MovementSnid);
        Assert.Equal(g[15], Assert.Single(first.MovementDiscounts).MovementDiscountId);
        Assert.Equal(g[14], Assert.Single(second.EntranceGoodsDistributions).EntranceGoodsDistributionId);
        Assert.Empty(second.EntranceGoodsOrderDetails);
        Assert.Equal(byDetail, Assert.Single(second.Movements).MovementId);
    }

    [Fact]
    public async Task Job30_SyncStoresGiveTheStoresFlagsOrAllOnDefaults()
    {
        // Store 300 has a row with only IsSyncInAllEnabled set, and store 301 has no row.
        _api.Seed(new SyncStore { SyncStoreId = 300, StoreId = 300, IsSyncInAllEnabled = true });

        var stored = await _api.Till().GetFromJsonAsync<SyncStoreDto>("api/SyncStores?storeId=300");
        var defaults = await _api.Till().GetFromJsonAsync<SyncStoreDto>("api/SyncStores?storeId=301");

        // The stored row comes back as seeded, with its other flags false.
        Assert.Equal((300, true, false), (stored.SyncStoreId, stored.IsSyncInAllEnabled, stored.IsSyncInProductsEnabled));
        Assert.Equal(301, defaults.StoreId);
        // For a store with no row, every bool property of the DTO is true; the property name is
        // the failure message.
        Assert.All(typeof(SyncStoreDto).GetProperties().Where(p => p.PropertyType == typeof(bool)), p => Assert.True((bool)p.GetValue(defaults), p.Name));
    }
}
