/*
 * Each kind of upload document is posted twice with the same ids, and the database is read
 * directly to check that the second send updated the stored rows instead of adding copies. The
 * shared ApiFactory fixture supplies both the till HTTP client used for the posts and the Read
 * callback used for the checks. Each test builds its DTO with a local function whose arguments are
 * the only values that change between sends, so the assertions can tell which send's values were
 * kept. Post fails the test on any non-success response.
 */
using System.Net.Http.Json;
using Dtos;
using Entities.Entities;

namespace WebApi.Tests;

public class DocumentUploadTests : IClassFixture<ApiFactory>
{
    /// <summary>
    /// Shared by every test in the class through IClassFixture, so all tests write to the same
    /// database and each one filters its reads by the fresh Guids it generated.
    /// </summary>
    private readonly ApiFactory _api;

    public DocumentUploadTests(ApiFactory api) => _api = api;

    private async Task Post<T>(string url, T dto)
    {
        var response = await _api.Till().PostAsJsonAsync(url, dto);
        // The failure message carries the URL, the numeric status and the response body, so a
        // server-side error text shows up in the test output.
        Assert.True(response.IsSuccessStatusCode, $"{url}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
    }

    [Fact]
    public async Task Job46_OrderUploadStoresEveryChildRowAndResendUpdatesThem()
    {
        // New Guids on each run keep the counts below limited to this test's rows, even though the
        // fixture's database also holds rows from other tests.
        Guid order = Guid.NewGuid(), line = Guid.NewGuid(), action = Guid.NewGuid(), discount = Guid.NewGuid(), custom = Guid.NewGuid(), actionDetail = Guid.NewGuid();
        // The argument n goes into both DeliveryStoreId and OrderedQuantity, so after Dto(1) and
        // then Dto(5) the stored values show whether the resend replaced the first send.
        OrderDto Dto(int n) => new()
        {
            OrderId = order, DeliveryStoreId = n,
            OrderActions = [new() { OrderActionId = action, OrderId = order }],
            OrderDetails = [new()
            {
                OrderDetailId = line, OrderId = order, OrderedQuantity = n,
                OrderDetailDiscounts = [new() { OrderDiscountId = discount, OrderDetailId = line }],
                OrderDetailCustomizations = [new() { OrderDetailCustomizationId = custom, OrderDetailId = line }],
                OrderActionDetails = [new() { OrderActionDetailId = actionDetail, OrderDetailId = line }],
                OrderDetailGlass = new() { OrderDetailId = line }
            }]
        };

        // The first send inserts the tree, and the second reuses every id, so it must hit the
        // existing rows.
        await Post("api/Orders", Dto(1));
        await Post("api/Orders", Dto(5));

        // Each child count filters on both the child's own id and its parent id, so a row stored
        // under the wrong parent counts as missing rather than present.
        var (storeId, quantities, counts) = _api.Read(db => (
            db.Orders.Single(x => x.OrderId == order).DeliveryStoreId,
            db.OrderDetails.Where(x => x.OrderId == order).Select(x => x.OrderedQuantity).ToList(),
            new[]
            {
                db.OrderActions.Count(x => x.OrderActionId == action && x.OrderId == order),
                db.OrderDetailDiscounts.Count(x => x.OrderDiscountId == discount && x.OrderDetailId == line),
                db.OrderDetailCustomizations.Count(x => x.OrderDetailCustomizationId == custom && x.OrderDetailId == line),
                db.OrderActionDetails.Count(x => x.OrderActionDetailId == actionDetail && x.OrderDetailId == line),
                db.OrderDetailGlasses.Count(x => x.OrderDetailId == line)
            }));
        Assert.Equal(5, storeId);
        // Exactly one detail line must exist, and its quantity must be the decimal 5 from the
        // second send.
        Assert.Equal([5m], quantities);
        // Every one of the five child kinds must appear exactly once; a resend that inserted
        // instead of updating would give 2.
        Assert.Equal([1, 1, 1, 1, 1], counts);

        // A third send with the glass child set to null; only the quantity update to 2 is checked,
        // not what happens to the stored glass row.
        var noGlass = Dto(2);
        noGlass.OrderDetails[0].OrderDetailGlass = null;
        await Post("api/Orders", noGlass);
        Assert.Equal(2m, _api.Read(db => db.OrderDetails.Single(x => x.OrderDetailId == line).OrderedQuantity));
    }

    [Fact]
    public async Task Job47_PurchaseOrderUploadKeepsSentIdsAndResendUpdatesByGuid()
    {
        Guid po = Guid.NewGuid(), product = Guid.NewGuid(), style = Guid.NewGuid();
        // The DTO carries both Guid keys and integer ids (701, 702, 703) at every level; only name
        // and quantity change between sends.
        PurchaseOrderDto Dto(string name, int quantity) => new()
        {
            PurchaseOrderGuid = po, PurchaseOrderId = 701, StoreId = 2, Name = name,
            PurchaseOrderProducts = [new()
            {
                PurchaseOrderProductGuid = product, PurchaseOrderGuid = po, PurchaseOrderProductId = 702, PurchaseOrderId = 701, Quantity = quantity,
                PurchaseOrderStyles = [new() { PurchaseOrderStyleGuid = style, PurchaseOrderProductGuid = product, PurchaseOrderStyleId = 703, PurchaseOrderProductId = 702, Quantity = quantity }]
            }]
        };

        await Post("api/PurchaseOrders", Dto("draft", 1));
        await Post("api/PurchaseOrders", Dto("sent", 4));

        // Rows are found by Guid, which is the key the resend is expected to match on.
        var (order, products, styles) = _api.Read(db => (
            db.PurchaseOrders.Single(x => x.PurchaseOrderGuid == po),
            db.PurchaseOrderProducts.Where(x => x.PurchaseOrderGuid == po).ToList(),
            db.PurchaseOrderStyles.Where(x => x.PurchaseOrderProductGuid == product).ToList()));
        // Assert.Single fails if the resend added a second product or style.
        var (p, s) = (Assert.Single(products), Assert.Single(styles));
        Assert.Equal((701, "sent"), (order.PurchaseOrderId, order.Name));
        // The integer ids sent in the payload are stored as given, while the quantity comes from
        // the second send.
        Assert.Equal((702, 701, 4), (p.PurchaseOrderProductId, p.PurchaseOrderId, p.Quantity));
        Assert.Equal((style, 703, 702, 4), (s.PurchaseOrderStyleGuid, s.PurchaseOrderStyleId, s.PurchaseOrderProductId, s.Quantity));
    }

    [Fact]
    public async Task Job48_StoreOrderUploadStoresDetailsAndResendUpdatesTheOrder()
    {
        Guid order = Guid.NewGuid(), detail = Guid.NewGuid();
        // Only DeliveryStoreId changes between the two sends.
        StoreOrderDto Dto(int store) => new()
        {
            StoreOrderId = order, DeliveryStoreId = store,
            StoreOrderDetails = [new() { StoreOrderDetailId = detail, StoreOrderId = order }]
        };

        await Post("api/StoreOrders", Dto(1));
        await Post("api/StoreOrders", Dto(7));

        var (store, details) = _api.Read(db => (
            db.StoreOrders.Single(x => x.StoreOrderId == order).DeliveryStoreId,
            db.StoreOrderDetails.Where(x => x.StoreOrderId == order).Select(x => x.StoreOrderDetailId).ToList()));
        Assert.Equal(7, store);
        // The list must hold exactly the one detail id, so the resend neither duplicated nor
        // dropped the detail.
        Assert.Equal([detail], details);
    }

    [Fact]
    public async Task Job49_DeliveryDocumentUploadStoresTheTreeAndCountsExecutions()
    {
        // Two movements hang off the same detail, one through DeliveryDocumentDetailsId (sent) and
        // one through EntranceGoodsDeliveryDetailId (received), and each has one serial.
        Guid doc = Guid.NewGuid(), entrance = Guid.NewGuid(), detail = Guid.NewGuid(), sn = Guid.NewGuid(),
            sent = Guid.NewGuid(), received = Guid.NewGuid(), sentSn = Guid.NewGuid(), receivedSn = Guid.NewGuid();
        // The time argument sets the document's LastUpdateTime and both movements' ModifyTime, so
        // a single later time proves all three were updated.
        DeliveryDocumentDto Dto(DateTime time) => new()
        {
            DeliveryDocumentId = doc, StoreId = 4, LastUpdateTime = time,
            EntranceGoods = [new() { EntranceGoodsId = entrance, DeliveryDocumentId = doc }],
            DeliveryDocumentDetails = [new()
            {
                DeliveryDocumentDetailsId = detail, DeliveryDocumentId = doc,
                DeliveryDocumentSns = [new() { DeliveryDocumentSnid = sn, DeliveryDocumentDetailsId = detail }],
                MovementDeliveryDocumentDetails = [new() { MovementId = sent, DeliveryDocumentDetailsId = detail, ModifyTime = time, MovementSns = [new() { MovementSnid = sentSn }] }],
                MovementEntranceGoodsDeliveryDetails = [new() { MovementId = received, EntranceGoodsDeliveryDetailId = detail, ModifyTime = time, MovementSns = [new() { MovementSnid = receivedSn }] }]
            }]
        };
        // Returns LastExecutionNumber from the IntegrationTimestamps row keyed by partner "IPOS"
        // and entity "DeliveryDocument", or 0 when that row does not exist yet.
        int Executions() => _api.Read(db => db.IntegrationTimestamps.SingleOrDefault(x => x.Partner == "IPOS" && x.EntityName == "DeliveryDocument")?.LastExecutionNumber ?? 0);
        // The baseline is read first so the check below stays relative to whatever the counter
        // already held.
        var before = Executions();

        await Post("api/DeliveryDocuments", Dto(new DateTime(2025, 3, 1)));
        var afterFirst = Executions();
        await Post("api/DeliveryDocuments", Dto(new DateTime(2025, 3, 2)));

        var (lastUpdate, counts, movements, movementSns) = _api.Read(db => (
            db.DeliveryDocuments.Single(x => x.DeliveryDocumentId == doc).LastUpdateTime,
            new[]
            {
                db.EntranceGoods.Count(x => x.DeliveryDocumentId == doc),
                db.DeliveryDocumentDetails.Count(x => x.DeliveryDocumentId == doc),
                db.DeliveryDocumentSns.Count(x => x.DeliveryDocumentDetailsId == detail)
            },
            db.Movements.Where(x => x.MovementId == sent || x.MovementId == received).ToList(),
            db.MovementSns.Where(x => x.MovementSnid == sentSn || x.MovementSnid == receivedSn).ToDictionary(x => x.MovementSnid, x => x.MovementId)));
        Assert.Equal(new DateTime(2025, 3, 2), lastUpdate);
        // Entrance goods, detail and detail serial must each appear once after two sends.
        Assert.Equal([1, 1, 1], counts);
        Assert.Equal(2, movements.Count);
        Assert.All(movements, m => Assert.Equal(new DateTime(2025, 3, 2), m.ModifyTime));
        // Each movement keeps the link field of the collection it was sent in.
        Assert.Equal(detail, movements.Single(x => x.MovementId == sent).DeliveryDocumentDetailsId);
        Assert.Equal(detail, movements.Single(x => x.MovementId == received).EntranceGoodsDeliveryDetailId);
        // The serial DTOs set no MovementId, so this mapping can only come from each serial's
        // nesting under its movement.
        Assert.Equal(new Dictionary<Guid, Guid> { [sentSn] = sent, [receivedSn] = received }, movementSns);
        // Each upload adds exactly one to the counter: before + 1 after the first post and before
        // + 2 after the second.
        Assert.Equal((before + 1, before + 2), (afterFirst, Executions()));
    }

    [Fact]
    public async Task Job50_EntranceGoodUploadsStoreTheEntranceAndItsMovementsAndResendUpdates()
    {
        Guid doc = Guid.NewGuid(), entrance = Guid.NewGuid(), detail = Guid.NewGuid(), movement = Guid.NewGuid(), orderEntrance = Guid.NewGuid();
        // The delivery document is seeded beforehand, so the entrance posts refer to a document
        // that already exists.
        _api.Seed(new DeliveryDocument { DeliveryDocumentId = doc });
        // The store number also becomes the day of the movement's ModifyTime, so Dto(2) stores day
        // 2 and the final check can tell the sends apart.
        EntranceGoodDto Dto(int store) => new()
        {
            EntranceGoodsId = entrance, DeliveryDocumentId = doc, StoreId = store,
            DeliveryDocument = new()
            {
                DeliveryDocumentId = doc,
                DeliveryDocumentDetails = [new()
                {
                    DeliveryDocumentDetailsId = detail, DeliveryDocumentId = doc,
                    MovementEntranceGoodsDeliveryDetails = [new() { MovementId = movement, EntranceGoodsDeliveryDetailId = detail, ModifyTime = new DateTime(2025, 1, store) }]
                }]
            }
        };

        await Post("api/EntranceGoods", Dto(1));
        await Post("api/EntranceGoods", Dto(2));
        // The Orders endpoint gets a second entrance id with no nested document, sent twice with
        // store 1 and then store 3.
        await Post("api/EntranceGoods/Orders", new EntranceGoodDto { EntranceGoodsId = orderEntrance, DeliveryDocumentId = doc, StoreId = 1 });
        await Post("api/EntranceGoods/Orders", new EntranceGoodDto { EntranceGoodsId = orderEntrance, DeliveryDocumentId = doc, StoreId = 3 });

        var (entrances, details, movements) = _api.Read(db => (
            db.EntranceGoods.Where(x => x.DeliveryDocumentId == doc).ToDictionary(x => x.EntranceGoodsId, x => x.StoreId),
            db.DeliveryDocumentDetails.Where(x => x.DeliveryDocumentId == doc).Select(x => x.DeliveryDocumentDetailsId).ToList(),
            db.Movements.Where(x => x.EntranceGoodsDeliveryDetailId == detail).ToList()));
        // Both entrances keep the store from their last send: 2 for the main upload and 3 for the
        // Orders upload.
        Assert.Equal(new Dictionary<Guid, int?> { [entrance] = 2, [orderEntrance] = 3 }, entrances);
        Assert.Equal([detail], details);
        // A single movement with day 2 shows that the resend updated the movement rather than
        // adding a second one.
        var m = Assert.Single(movements);
        Assert.Equal((movement, new DateTime(2025, 1, 2)), (m.MovementId, m.ModifyTime));
    }

    [Fact]
    public async Task Job51_ProductContainerUploadUpdatesTheContainerOnResendAndTheTillGetsItsPilContainerBack()
    {
        var container = Guid.NewGuid();
        // The container type that the uploaded container refers to is seeded with code "PIL".
        _api.Seed(new ProductContainerType { ProductContainerTypeId = 5101, Code = "PIL" });
        // Only the state changes between sends, and the ModifyTime stays fixed.
        ProductContainerDto Dto(string state) => new() { ProductContainerId = container, ProductContainerTypeId = 5101, StoreId = 510, ProductContainerState = state, ModifyTime = new DateTime(2025, 1, 1) };

        await Post("api/ProductContainers", Dto("DRF"));
        await Post("api/ProductContainers", Dto("CLS"));
        // The cutoff time is before the container's ModifyTime, and the storeId matches the one
        // uploaded, so the container should be in the page.
        var downloaded = await _api.Till().GetFromJsonAsync<List<ProductContainerDto>>("api/ProductContainers?lastUpdateTime=2024-01-01T00:00:00&top=10&skip=0&storeId=510");

        // Exactly one row exists for the container, and it holds the state from the second send.
        Assert.Equal(["CLS"], _api.Read(db => db.ProductContainers.Where(x => x.ProductContainerId == container).Select(x => x.ProductContainerState).ToList()));
        Assert.Equal((container, 5101), (Assert.Single(downloaded).ProductContainerId, downloaded[0].ProductContainerTypeId));
    }

    [Fact]
    public async Task Job51_InventoryProductContainersDropsOnlyThisContainersDetailsNoLongerSent()
    {
        Guid container = Guid.NewGuid(), kept = Guid.NewGuid(), dropped = Guid.NewGuid(), sn = Guid.NewGuid(), otherRow = Guid.NewGuid();
        // A detail row belonging to another container is seeded so the test can show that removal
        // is limited to the posted container.
        _api.Seed(new ProductContainerDetail { ProductContainerRowId = otherRow, ProductContainerId = Guid.NewGuid() });
        // Only the kept row carries a serial; the other rows are sent with an empty serial list.
        ProductContainerDetailDto Row(Guid id) => new() { ProductContainerRowId = id, ProductContainerId = container, ProductContainersSns = id == kept ? [new() { ProductContainerSnid = sn, ProductContainerRowId = id }] : [] };

        await Post("api/ProductContainers/InventoryProductContainers", new ProductContainerDto { ProductContainerId = container, ProductContainerState = "OPN", ProductContainerDetails = [Row(kept), Row(dropped)] });
        // The second send omits the dropped row, so the endpoint is expected to delete it.
        await Post("api/ProductContainers/InventoryProductContainers", new ProductContainerDto { ProductContainerId = container, ProductContainerState = "CLS", ProductContainerDetails = [Row(kept)] });

        var (state, rows, other, sns) = _api.Read(db => (
            db.ProductContainers.Single(x => x.ProductContainerId == container).ProductContainerState,
            db.ProductContainerDetails.Where(x => x.ProductContainerId == container).Select(x => x.ProductContainerRowId).ToList(),
            db.ProductContainerDetails.Count(x => x.ProductContainerRowId == otherRow),
            db.ProductContainersSns.Count(x => x.ProductContainerSnid == sn && x.ProductContainerRowId == kept)));
        Assert.Equal("CLS", state);
        Assert.Equal([kept], rows);
        // The other container's row is untouched, and the kept row's serial is still stored once.
        Assert.Equal((1, 1), (other, sns));
    }
}
