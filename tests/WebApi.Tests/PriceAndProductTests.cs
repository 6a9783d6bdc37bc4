/*
 * Exercises the price list, price list detail, product and style endpoints: each test seeds
 * entities through the shared ApiFactory, calls one route over HTTP and compares the ids or status
 * codes that come back. The builder helpers fill only the keys, links, codes and times that the
 * filters read. All tests share one fixture and use separate id ranges. Most calls go through
 * Till(). A plain CreateClient() client shows the anonymous result, which is 401 for styles but
 * data for products.
 */
using System.Net;
using System.Net.Http.Json;
using Dtos;
using Entities.Entities;

namespace WebApi.Tests;

public class PriceAndProductTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;
    /// <summary>
    /// Future is a year from today and Past is Future minus two years, so a year before today. End
    /// dates therefore fall on either side of the current date whatever day the tests run.
    /// </summary>
    private static readonly DateOnly Future = DateOnly.FromDateTime(DateTime.Now).AddYears(1), Past = Future.AddYears(-2);
    /// <summary>
    /// Old and New lie on either side of the lastUpdateTime=2020-01-01 that the queries send, so
    /// New rows count as changed and Old rows do not.
    /// </summary>
    private static readonly DateTime? Old = new DateTime(2019, 1, 1), New = new DateTime(2021, 1, 1);

    public PriceAndProductTests(ApiFactory api) => _api = api;

    /// <summary>
    /// The code is "C" plus the id, which the match key test checks as "CP131". A null cluster or
    /// company still passes the cluster and company filters, as Job12 and Job15 expect.
    /// </summary>
    private static Product Prod(string id, int? cluster = null, int? company = null, DateTime? time = null) =>
        new() { ProductId = id, Code = "C" + id, DistributionStoreClusterId = cluster, CreateCompanyId = company, ModifyTime = time };

    private static Style Sty(string id, string product, DateTime? time = null) => new() { StyleId = id, ProductId = product, Code = "C" + id, ModifyTime = time };

    private static StyleBarcode Bar(int id, string style, string barcode) => new() { StyleBarcodeId = id, StyleId = style, Barcode = barcode };

    private static PriceListsDetail Entry(int id, int list, string product, DateTime? time = null) =>
        new() { PriceListDetailId = id, PriceListId = list, ProductId = product, ModifyTime = time };

    [Fact]
    public async Task Job09_ValidListsOfTheStoreCompanyOnly()
    {
        // Range(91, 6) gives lists 91–96. Expected [91, 93]: B2B 91 is addressed to company 9 and
        // still open, 92 has expired and 96 belongs to company 10. B2C 93 sits on store 92,
        // another store of company 9, so it counts too. 94 is on a company 10 store and 95 has
        // expired.
        _api.Seed([.. Enumerable.Range(91, 6).Select(id => new PriceList { PriceListId = id }),
            new Store { StoreId = 91, CompanyId = 9 }, new Store { StoreId = 92, CompanyId = 9 }, new Store { StoreId = 93, CompanyId = 10 },
            new B2bpriceList { B2bpriceListId = 91, PriceListId = 91, DestinationCompanyId = 9, EndDate = Future },
            new B2bpriceList { B2bpriceListId = 92, PriceListId = 92, SourceCompanyId = 9, EndDate = Past },
            new B2bpriceList { B2bpriceListId = 96, PriceListId = 96, SourceCompanyId = 10, DestinationCompanyId = 10, EndDate = Future },
            new B2cpriceList { B2cpriceListId = 93, PriceListId = 93, StoreId = 92, EndDate = Future },
            new B2cpriceList { B2cpriceListId = 94, PriceListId = 94, StoreId = 93, EndDate = Future },
            new B2cpriceList { B2cpriceListId = 95, PriceListId = 95, StoreId = 91, EndDate = Past }]);

        var lists = await _api.Till().GetFromJsonAsync<List<PriceListDto>>("api/PriceLists?storeId=91&cashRegister=1");

        // Order() sorts the ids because the response order is not part of the check.
        Assert.Equal([91, 93], lists.Select(l => l.PriceListId).Order());
    }

    [Fact]
    public async Task Job09_Company1GetsNoB2bLists()
    {
        // The B2B list addressed to company 1 is still open yet must be left out, while the
        // store's B2C list comes back.
        _api.Seed(new PriceList { PriceListId = 97 }, new PriceList { PriceListId = 98 }, new Store { StoreId = 97, CompanyId = 1 },
            new B2bpriceList { B2bpriceListId = 97, PriceListId = 97, DestinationCompanyId = 1, EndDate = Future },
            new B2cpriceList { B2cpriceListId = 98, PriceListId = 98, StoreId = 97, EndDate = Future });

        var lists = await _api.Till().GetFromJsonAsync<List<PriceListDto>>("api/PriceLists?storeId=97&cashRegister=1");

        Assert.Equal([98], lists.Select(l => l.PriceListId));
    }

    [Fact]
    public async Task Job10_EntriesOfTheListChangedAfterTheTimeInChangeOrder()
    {
        // Entries 101–105 take these times by index. After 2020-01-01 only 102–105 remain, and
        // sorted by time they are 103 (Jan), 104 (Feb), 102 (Mar) and 105 (Apr). skip=1 top=2 then
        // leaves 104, 102. Entry 109 is newer than the date but belongs to list 101.
        DateTime?[] times = [Old, new DateTime(2021, 3, 1), New, new DateTime(2021, 2, 1), new DateTime(2021, 4, 1)];
        _api.Seed([.. times.Select((t, i) => Entry(101 + i, 100, "P", t)), Entry(109, 101, "P", new DateTime(2021, 1, 15))]);

        var entries = await _api.Till().GetFromJsonAsync<List<PriceListsDetailDto>>("api/PriceListDetails/100?lastUpdateTime=2020-01-01&top=2&skip=1");

        Assert.Equal([104, 102], entries.Select(e => e.PriceListDetailId));
    }

    [Fact]
    public async Task Job11_EntriesForTrimmedDistinctProductIds()
    {
        _api.Seed(Entry(111, 110, "P111"), Entry(112, 110, "P112"), Entry(113, 110, "P113"), Entry(114, 111, "P111"));

        // The ids trim to P111 and P113, and the duplicate P111 yields entry 111 only once. P112
        // is not asked for, and entry 114 belongs to list 111.
        var response = await _api.Till().PostAsJsonAsync("api/PriceListDetails/110/Products", new[] { " P111", "P111", "P113 " });

        Assert.Equal([111, 113], (await response.Content.ReadFromJsonAsync<List<PriceListsDetailDto>>()).Select(e => e.PriceListDetailId));
    }

    [Fact]
    public async Task Job11_BlankIdsGiveAnEmptyList()
    {
        _api.Seed(Entry(115, 115, " "));

        var blank = await _api.Till().PostAsJsonAsync("api/PriceListDetails/115/Products", new[] { "", "  " });

        // Blank ids give an empty JSON array rather than 404, and the entry whose product id is a
        // single space is not matched.
        Assert.Equal("[]", await blank.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Job12_AnonymousProductsChangedAfterTheTimeForClusterAndCompany()
    {
        // P121 has no cluster or company and still passes, and P122 matches both. P123 has cluster
        // 13, P124 has company 13, and P125 is older than the date.
        _api.Seed(Prod("P121", time: New), Prod("P122", 12, 12, New), Prod("P123", 13, 12, New), Prod("P124", 12, 13, New), Prod("P125", time: Old));

        var products = await _api.CreateClient().GetFromJsonAsync<List<ProductDto>>("api/Products?lastUpdateTime=2020-01-01&top=10&distributionStoreClusterId=12&companyId=12");

        Assert.Equal(["P121", "P122"], products.Select(p => p.ProductId));
    }

    [Fact]
    public async Task EmptyPagesOfPriceListDetailsProductsAndStylesAre404()
    {
        _api.Seed(Entry(106, 106, "P", New), Prod("P126", 99, 99, New), Sty("S126", "P126", New));

        var till = _api.Till();
        // A 2099 lastUpdateTime leaves nothing newer, so every page is empty and must come back as
        // 404.
        const string page = "?lastUpdateTime=2099-01-01&top=10&distributionStoreClusterId=99&companyId=99";
        var details = await till.GetAsync("api/PriceListDetails/106" + page);
        var products = await _api.CreateClient().GetAsync("api/Products" + page);
        var styles = await till.GetAsync("api/Styles" + page);

        Assert.Equal(HttpStatusCode.NotFound, details.StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, products.StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, styles.StatusCode);
    }

    [Fact]
    public async Task Job13_MatchKeysGiveCodeAndDistinctTrimmedBarcodesPerProduct()
    {
        // P131's barcodes " 800 ", "800", "801" and a blank one reduce to 800 and 801 once they
        // are trimmed, deduplicated and the blank is dropped. P132 is seeded but not requested.
        _api.Seed(Prod("P131"), Prod("P132"), Sty("S131a", "P131"), Sty("S131b", "P131"), Sty("S132", "P132"),
            Bar(131, "S131a", " 800 "), Bar(132, "S131b", "800"), Bar(133, "S131a", "801"), Bar(134, "S131b", "  "), Bar(135, "S132", "900"));

        var response = await _api.Till().PostAsJsonAsync("api/Products/MatchKeys", new[] { " P131", "P131" });

        // The padded and plain P131 ids yield a single key.
        var key = Assert.Single(await response.Content.ReadFromJsonAsync<List<ProductMatchKeyDto>>());
        Assert.Equal(("P131", "CP131"), (key.ProductId, key.Code));
        Assert.Equal(["800", "801"], key.Barcodes.Order());
    }

    [Fact]
    public async Task Job14_StyleMatchKeysGiveCodeAndDistinctTrimmedBarcodesPerStyle()
    {
        var sized = Sty("S141a", "P141");
        (sized.SizeId, sized.ColorId, sized.AttributeId) = (1, 2, 3);
        _api.Seed(Prod("P141"), sized, Sty("S141b", "P141"), Bar(141, "S141a", " 700"), Bar(142, "S141a", "700 "), Bar(143, "S141b", "701"));

        var response = await _api.Till().PostAsJsonAsync("api/Products/StyleMatchKeys", new[] { "P141 " });

        var keys = await response.Content.ReadFromJsonAsync<List<ProductStyleMatchKeyDto>>();
        // Size 1, color 2 and attribute 3 print as "123", while S141b's nulls print as nothing,
        // hence the double space. " 700" and "700 " trim to one barcode.
        Assert.Equal(["P141 S141a CS141a 123 700", "P141 S141b CS141b  701"],
            keys.Select(k => $"{k.ProductId} {k.StyleId} {k.Code} {k.SizeId}{k.ColorId}{k.AttributeId} {string.Join(",", k.Barcodes)}").Order());
    }

    [Fact]
    public async Task Job15_StylesChangedAfterTheTimeWhoseProductFitsAndNeedAToken()
    {
        // Only S151 and S153 pass. P152 has cluster 16, P154 has company 16, and S154 belongs to
        // P151 but is older than the date. P153 has neither a cluster nor a company and still
        // matches.
        _api.Seed(Prod("P151", 15, 15), Prod("P152", 16), Prod("P153"), Prod("P154", company: 16),
            Sty("S151", "P151", New), Sty("S152", "P152", New), Sty("S153", "P153", New), Sty("S154", "P151", Old), Sty("S155", "P154", New));

        const string url = "api/Styles?lastUpdateTime=2020-01-01&top=10&distributionStoreClusterId=15&companyId=15";
        var styles = await _api.Till().GetFromJsonAsync<List<StyleDto>>(url);
        var anonymous = await _api.CreateClient().GetAsync(url);

        Assert.Equal(["S151", "S153"], styles.Select(s => s.StyleId));
        Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);
    }
}
