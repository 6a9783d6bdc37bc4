/*
 * Checks that the countries route returns every seeded row to a Till() client and answers 401 to a
 * plain CreateClient() client.
 */
using System.Net;
using System.Net.Http.Json;
using Dtos;
using Entities.Entities;

namespace WebApi.Tests;

public class ReferenceTablesTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public ReferenceTablesTests(ApiFactory api) => _api = api;

    [Fact]
    public async Task Job01_ReferenceTableReturnsEveryRowAndNeedsAToken()
    {
        _api.Seed(new Country { CountryId = 1, LanguageId = "IT" }, new Country { CountryId = 2, LanguageId = "EN" });

        var countries = await _api.Till().GetFromJsonAsync<List<CountryDto>>("api/Countries?storeId=1&cashRegister=1");
        var anonymous = await _api.CreateClient().GetAsync("api/Countries?storeId=1&cashRegister=1");

        // The languages are compared without sorting, so the rows must come back in the order they
        // were seeded.
        Assert.Equal(["IT", "EN"], countries.Select(c => c.LanguageId));
        Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);
    }
}
