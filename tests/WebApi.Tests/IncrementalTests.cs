/*
 * Checks the read endpoints the till calls: pages of rows changed after a given time, id lists,
 * top/skip paging, filters by store and cash register, and the choice of language for translations
 * and causes. Each test seeds rows through the shared fixture and reads them back with the till
 * client. Where other tests in the class seed the same tables, the assertions compare against the
 * whole table or pick id ranges that the other seeds do not disturb.
 */
using System.Net;
using System.Net.Http.Json;
using Dtos;
using Entities.Entities;

namespace WebApi.Tests;

public class IncrementalTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public IncrementalTests(ApiFactory api) => _api = api;

    [Fact]
    public async Task Job02_PageHoldsRowsChangedAfterTheTimeInChangeOrder()
    {
        // Ids run from 21 to 25 by index. Row 21 is older than the cutoff, and the other four in
        // change order are 23, 24, 22, 25, so skip 1 and top 2 leave 24, 22.
        DateTime?[] times = [new(2019, 1, 1), new(2021, 3, 1), new(2021, 1, 1), new(2021, 2, 1), new(2021, 4, 1)];
        _api.Seed([.. times.Select((t, i) => new ItemTemplate { ItemTemplateId = 21 + i, ModifyTime = t }),
            .. times.Select((t, i) => new Layout { LayoutId = 21 + i, LastUpdateTime = t })]);

        var till = _api.Till();
        var templates = await till.GetFromJsonAsync<List<ItemTemplateDto>>("api/ItemTemplates?lastUpdateTime=2020-01-01&top=2&skip=1");
        var layouts = await till.GetFromJsonAsync<List<LayoutDto>>("api/Layouts?lastUpdateTime=2020-01-01&top=2&skip=1");

        Assert.Equal([24, 22], templates.Select(t => t.ItemTemplateId));
        Assert.Equal([24, 22], layouts.Select(l => l.LayoutId));
    }

    [Fact]
    public async Task Job02_EmptyPageIs404()
    {
        // The rows exist, but the cutoff lies after all of them, so the page is empty.
        _api.Seed(new ItemTemplate { ItemTemplateId = 26, ModifyTime = new(2022, 1, 1) }, new Layout { LayoutId = 26, LastUpdateTime = new(2022, 1, 1) });

        var till = _api.Till();
        var templates = await till.GetAsync("api/ItemTemplates?lastUpdateTime=2099-01-01&top=10");
        var layouts = await till.GetAsync("api/Layouts?lastUpdateTime=2099-01-01&top=10");

        // An empty page is answered with 404 rather than an empty list.
        Assert.Equal(HttpStatusCode.NotFound, templates.StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, layouts.StatusCode);
    }

    [Fact]
    public async Task Job03_IdsListsEveryItemTemplate()
    {
        _api.Seed(new ItemTemplate { ItemTemplateId = 31 }, new ItemTemplate { ItemTemplateId = 32 });

        var ids = await _api.Till().GetFromJsonAsync<List<int>>("api/ItemTemplates/Ids");

        // The ids are compared with the whole table because other tests in this class also seed
        // item templates.
        Assert.Equal(_api.Read(db => db.ItemTemplates.Select(t => t.ItemTemplateId).OrderBy(i => i).ToList()), ids.Order());
    }

    [Fact]
    public async Task Job04_TopAndSkipPageCitiesAndTimes()
    {
        // Cities 41 to 45 and days 1 to 3. Skip 1 and top 2 give cities 42 and 43, and skip 1 and
        // top 1 gives day 2.
        _api.Seed([.. Enumerable.Range(41, 5).Select(id => new City { CityId = id }),
            .. Enumerable.Range(1, 3).Select(d => new Time { PkDate = new(2020, 1, d) })]);

        var till = _api.Till();
        var cities = await till.GetFromJsonAsync<List<CityDto>>("api/Cities?top=2&skip=1");
        var times = await till.GetFromJsonAsync<List<TimeDto>>("api/Time?top=1&skip=1");

        Assert.Equal([42, 43], cities.Select(c => c.CityId));
        Assert.Equal([new DateTime(2020, 1, 2)], times.Select(t => t.PkDate));
    }

    [Fact]
    public async Task Job04_NoUsableTopGivesWholeTableAndIgnoresSkip()
    {
        _api.Seed([.. Enumerable.Range(46, 3).Select(id => new City { CityId = id }),
            .. Enumerable.Range(4, 3).Select(d => new Time { PkDate = new(2020, 1, d) })]);

        var till = _api.Till();
        // A missing top and top=0 both return every row, and skip is ignored, so the counts equal
        // the table sizes.
        var cities = await till.GetFromJsonAsync<List<CityDto>>("api/Cities?skip=2");
        var times = await till.GetFromJsonAsync<List<TimeDto>>("api/Time?top=0&skip=2");

        Assert.Equal(_api.Read(db => db.Cities.Count()), cities.Count);
        Assert.Equal(_api.Read(db => db.Times.Count()), times.Count);
    }

    [Fact]
    public async Task Job05_LicensesOfOneCashRegister()
    {
        // Only license 51 matches both store 5 and cash register 1.
        _api.Seed(new License { LicenseId = 51, StoreId = 5, CashRegister = 1 },
            new License { LicenseId = 52, StoreId = 5, CashRegister = 2 },
            new License { LicenseId = 53, StoreId = 6, CashRegister = 1 });

        var licenses = await _api.Till().GetFromJsonAsync<List<LicenseDto>>("api/Licenses?storeId=5&cashRegister=1");

        Assert.Equal([51], licenses.Select(l => l.LicenseId));
    }

    [Fact]
    public async Task Job06_PromotionStoresOfOneStore()
    {
        _api.Seed(new PromotionStore { PromotionStoreId = 61, PromotionId = 1, StoreId = 6 },
            new PromotionStore { PromotionStoreId = 62, PromotionId = 2, StoreId = 6 },
            new PromotionStore { PromotionStoreId = 63, PromotionId = 1, StoreId = 7 });

        // Both rows for store 6 come back; the cashRegister value does not narrow promotion
        // stores.
        var rows = await _api.Till().GetFromJsonAsync<List<PromotionStoreDto>>("api/PromotionStores?storeId=6&cashRegister=1");

        Assert.Equal([61, 62], rows.Select(r => r.PromotionStoreId).Order());
    }

    /// <summary>
    /// Builds a translation in category "Labels" whose key and name are derived from the id.
    /// </summary>
    private static Translation Text(int id, string language) =>
        new() { TranslationId = id, Category = "Labels", Key = "k" + id, LanguageId = language, Name = "n" + id };

    [Fact]
    public async Task Job07_TranslationsInTheStoreCountryLanguage()
    {
        // Store 71 points to country 71 with language DE, so only the DE translation is returned.
        _api.Seed(new Country { CountryId = 71, LanguageId = "DE" }, new Store { StoreId = 71, CompanyId = 7, CountryId = 71 },
            Text(71, "DE"), Text(72, "ES"));

        var rows = await _api.Till().GetFromJsonAsync<List<TranslationDto>>("api/Translations?storeId=71&cashRegister=1");

        Assert.Equal([71], rows.Select(t => t.TranslationId));
    }

    [Fact]
    public async Task Job07_UnknownStore204_NoLanguageIT_NoRowsEN()
    {
        // Store 72 points to country 7200, which is not seeded; store 73 has a country whose
        // language PT has no translations.
        _api.Seed(new Country { CountryId = 73, LanguageId = "PT" },
            new Store { StoreId = 72, CompanyId = 7, CountryId = 7200 }, new Store { StoreId = 73, CompanyId = 7, CountryId = 73 },
            Text(73, "IT"), Text(74, "EN"));

        var till = _api.Till();
        var unknown = await till.GetAsync("api/Translations?storeId=7999&cashRegister=1");
        var noCountry = await till.GetFromJsonAsync<List<TranslationDto>>("api/Translations?storeId=72&cashRegister=1");
        var noRows = await till.GetFromJsonAsync<List<TranslationDto>>("api/Translations?storeId=73&cashRegister=1");

        // An unknown store gives 204, a store without a country gets the IT rows, and a language
        // with no rows falls back to EN.
        Assert.Equal(HttpStatusCode.NoContent, unknown.StatusCode);
        Assert.Equal([73], noCountry.Select(t => t.TranslationId));
        Assert.Equal([74], noRows.Select(t => t.TranslationId));
    }

    /// <summary>
    /// The other string fields are set to empty strings, and only id and name matter to the test.
    /// </summary>
    private static Cause Cause(int id, string name) => new() { CauseId = id, Name = name, RelatedEntityFilter = "", RelatedEntityType = "", ExternalCode = "" };

    [Fact]
    public async Task Job08_CausesNamedInTheGivenLanguageWhereTranslated()
    {
        // Only translation 81 matches the category "Causes", the language FR and the cause's key.
        // Translation 82 has the wrong language, and 83 has the wrong category.
        _api.Seed(Cause(81, "Reso"), Cause(82, "Vendita"),
            new Translation { TranslationId = 81, Category = "Causes", Key = "81", LanguageId = "FR", Name = "Retour" },
            new Translation { TranslationId = 82, Category = "Causes", Key = "82", LanguageId = "NL", Name = "Verkoop" },
            new Translation { TranslationId = 83, Category = "Other", Key = "82", LanguageId = "FR", Name = "Autre" });

        var causes = await _api.Till().GetFromJsonAsync<List<CauseDto>>("api/Causes?storeId=1&cashRegister=1&storeCountryLanguageId=FR");

        // Cause 82 has no matching translation, so it keeps its stored name.
        Assert.Equal(["81 Retour", "82 Vendita"], causes.Select(c => $"{c.CauseId} {c.Name}").Order());
    }
}
