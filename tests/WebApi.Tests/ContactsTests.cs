/*
 * Integration tests for the contact, fidelity card and shared contact endpoints, run through
 * ApiFactory with a client that carries a token. All tests of the class share one factory and its
 * database, so each test makes its own keys with new Guids, fresh codes or random store numbers.
 * Rows are seeded through AppDbContext and the API is called over HTTP. Results are checked on the
 * response and through Read, most often as the SharedContacts rows of a store.
 */
using System.Net;
using System.Net.Http.Json;
using Dtos;
using Entities.Entities;

namespace WebApi.Tests;

public class ContactsTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public ContactsTests(ApiFactory api) => _api = api;

    /// <summary>
    /// Takes 16 hex characters of a new Guid, which keeps barcodes and fiscal codes apart between
    /// tests.
    /// </summary>
    private static string Fresh() => Guid.NewGuid().ToString("N")[..16];

    /// <summary>
    /// Builds a contact in country 1. A null barcode leaves it without a fidelity card; otherwise
    /// the card is keyed by the contact's own id.
    /// </summary>
    private static Contact NewContact(string barcode, string fiscalCode = null, string email = null, string first = null, string last = null,
        int? createStoreId = null, DateTime? lastUpdateTime = null)
    {
        var id = Guid.NewGuid();
        return new Contact
        {
            ContactId = id, CountryId = 1, IsLegalPerson = false, FiscalCode = fiscalCode, Email = email, FirstName = first, LastName = last,
            CreateStoreId = createStoreId, LastUpdateTime = lastUpdateTime,
            FidelityCard = barcode == null ? null : new FidelityCard { ContactId = id, CardBarcode = barcode }
        };
    }

    /// <summary>
    /// Reads the SharedContacts rows of one store in a new scope, so it sees what the API saved.
    /// </summary>
    private List<SharedContact> Shares(int storeId) => _api.Read(db => db.SharedContacts.Where(s => s.StoreId == storeId).ToList());

    [Fact]
    public async Task Job26_FidelityCardsListAndDownloadGiveTheCardOfTheContact()
    {
        // The second contact checks that filtering by contactId leaves the other card out.
        var (mine, other) = (NewContact(Fresh()), NewContact(Fresh()));
        _api.Seed(mine, other);

        var list = await _api.Till().GetFromJsonAsync<List<FidelityCardDto>>($"api/FidelityCards?storeId=1&cashRegister=1&contactId={mine.ContactId}&skip=0&top=10");
        var download = await _api.Till().GetFromJsonAsync<List<FidelityCardDto>>($"api/FidelityCards/Download?storeId=1&cashRegister=1&contactId={mine.ContactId}");

        Assert.Equal(mine.FidelityCard.CardBarcode, Assert.Single(list).CardBarcode);
        Assert.Equal(mine.ContactId, Assert.Single(download).ContactId);
    }

    [Fact]
    public async Task Job27_ContactsOfTheStoreAreTheCreatedAndTheSharedOnesChangedAfterTheTime()
    {
        // Base time of the filter; each contact changes one or two days before or after it.
        var since = new DateTime(2024, 1, 1);
        // created belongs to store 27. shared belongs to store 99 but is shared with 27. old and
        // sharedOld changed before the time. foreign is neither created by store 27 nor shared
        // with it.
        var created = NewContact(null, createStoreId: 27, lastUpdateTime: since.AddDays(1));
        var shared = NewContact(null, createStoreId: 99, lastUpdateTime: since.AddDays(2));
        var old = NewContact(null, createStoreId: 27, lastUpdateTime: since.AddDays(-1));
        var sharedOld = NewContact(null, createStoreId: 99, lastUpdateTime: since.AddDays(-1));
        var foreign = NewContact(null, createStoreId: 99, lastUpdateTime: since.AddDays(1));
        _api.Seed(created, shared, old, sharedOld, foreign,
            new SharedContact { ContactId = shared.ContactId, StoreId = 27 }, new SharedContact { ContactId = sharedOld.ContactId, StoreId = 27 });

        var contacts = await _api.Till().GetFromJsonAsync<List<ContactDto>>($"api/Contacts?storeId=27&cashRegister=1&skip=0&top=100&lastUpdateTime={since:s}");

        // Only created and shared pass: old and sharedOld are too old, and foreign has no link to
        // store 27.
        Assert.Equal(new[] { created.ContactId, shared.ContactId }.Order(), contacts.Select(c => c.ContactId).Order());
        // Pages of one row come in a fixed order, created first and then shared.
        foreach (var (skip, expected) in new[] { (0, created), (1, shared) })
        {
            var page = await _api.Till().GetFromJsonAsync<List<ContactDto>>($"api/Contacts?storeId=27&cashRegister=1&skip={skip}&top=1&lastUpdateTime={since:s}");
            Assert.Equal(expected.ContactId, Assert.Single(page).ContactId);
        }
    }

    [Fact]
    public async Task Job28_DownloadByFiscalCodeSharesTheContactUnlessItExists()
    {
        var (hq, noCodes) = (NewContact(Fresh(), fiscalCode: Fresh()), NewContact(Fresh()));
        noCodes.FidelityCard.CardBarcode = null;
        _api.Seed(hq, noCodes);

        // The calls for store 281 pass exist=true; as asserted below, they return the contact
        // without storing a share.
        var byId = await _api.Till().GetFromJsonAsync<List<ContactDto>>($"api/Contacts/Download?storeId=281&cashRegister=1&contactId={hq.ContactId}&exist=true");
        // Store 280 asks without exist, so the contact comes back and a share for store 280 is
        // stored.
        var shared = await _api.Till().GetFromJsonAsync<List<ContactDto>>($"api/Contacts/Download?storeId=280&cashRegister=1&fiscalCode={hq.FiscalCode}");
        var existing = await _api.Till().GetFromJsonAsync<List<ContactDto>>($"api/Contacts/Download?storeId=281&cashRegister=1&fiscalCode={hq.FiscalCode}&exist=true");
        // A fiscal code nobody has gives 404, and GetFromJsonAsync would throw on that, so
        // GetAsync is used.
        var none = await _api.Till().GetAsync($"api/Contacts/Download?storeId=282&cashRegister=1&fiscalCode={Fresh()}");

        Assert.Equal(hq.ContactId, Assert.Single(byId).ContactId);
        Assert.Equal(hq.ContactId, Assert.Single(shared).ContactId);
        Assert.Equal(hq.ContactId, Assert.Single(existing).ContactId);
        // Only the call without exist leaves a share: one row for store 280 and none for store
        // 281.
        Assert.Equal(hq.ContactId, Assert.Single(Shares(280)).ContactId);
        Assert.Empty(Shares(281));
        Assert.Equal(HttpStatusCode.NotFound, none.StatusCode);
    }

    [Fact]
    public async Task Job31_NewContactIsStoredWithItsCard()
    {
        var id = Guid.NewGuid();
        var dto = new ContactDto
        {
            ContactId = id, CountryId = 1, IsLegalPerson = false, FiscalCode = Fresh(), LastName = "Neri", CreateStoreId = 310, CreateTime = DateTime.UtcNow,
            FidelityCard = new FidelityCardDto { ContactId = id, CardBarcode = Fresh() }
        };

        // A fiscal code and barcode that nobody has yet make this a new contact, stored with its
        // card and shared with no store.
        var response = await _api.Till().PostAsJsonAsync("api/Contacts?storeId=310", dto);

        // The success text of the body is checked, not a DTO.
        Assert.Contains("Contact synced successfully", await response.Content.ReadAsStringAsync());
        Assert.Equal("Neri", _api.Read(db => db.Contacts.Find(id)).LastName);
        Assert.Equal(dto.FidelityCard.CardBarcode, _api.Read(db => db.FidelityCards.Find(id)).CardBarcode);
        Assert.Empty(Shares(310));
    }

    /// <summary>
    /// Each case posts a new contact that matches the seeded one either by fiscal code or by card
    /// barcode. A fiscal code match shares when the country is the same and the contact was created
    /// now, not 3 hours ago. A card match shares only when both emails are present and equal.
    /// </summary>
    [Theory]
    [InlineData("fiscal code, recent", true, 1, 0, "hq@x", null, true)]
    [InlineData("fiscal code, other country", true, 2, 0, "hq@x", null, false)]
    [InlineData("fiscal code, created 3h ago", true, 1, 3, "hq@x", null, false)]
    [InlineData("card, same email", false, 1, 0, "hq@x", "hq@x", true)]
    [InlineData("card, another person", false, 1, 0, "hq@x", "me@x", false)]
    [InlineData("card, another person, neither with an email", false, 1, 0, null, null, false)]
    public async Task Job31_MatchingHqContactIsSharedOrTheCardOfAnotherPersonDropped(string _, bool byFiscalCode, int countryId, int hoursAgo,
        string hqEmail, string email, bool shared)
    {
        var hq = NewContact(Fresh(), fiscalCode: Fresh(), email: hqEmail, first: "Ada", last: "Rossi");
        _api.Seed(hq);
        // A random store above 999 keeps the shares of each case apart in the shared database.
        var (id, store) = (Guid.NewGuid(), Random.Shared.Next(1000, int.MaxValue));
        var dto = new ContactDto
        {
            ContactId = id, CountryId = countryId, IsLegalPerson = false, Email = email, FirstName = "Eva", LastName = "Bianchi",
            CreateStoreId = store, CreateTime = DateTime.UtcNow.AddHours(-hoursAgo),
            FiscalCode = byFiscalCode ? hq.FiscalCode : null,
            FidelityCard = byFiscalCode ? null : new FidelityCardDto { ContactId = id, CardBarcode = hq.FidelityCard.CardBarcode }
        };

        var response = await _api.Till().PostAsJsonAsync($"api/Contacts?storeId={store}", dto);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal(shared, (await response.Content.ReadAsStringAsync()).Contains("Created shared contact"));
        Assert.Equal(shared ? [hq.ContactId] : [], Shares(store).Select(s => s.ContactId));
        Assert.Equal(!shared, _api.Read(db => db.Contacts.Find(id)) != null);
        // In every case the posted id owns no card. Fiscal code cases post no card, and card cases
        // post the seeded barcode, which stays with the seeded contact.
        Assert.Null(_api.Read(db => db.FidelityCards.Find(id)));
        Assert.Equal(hq.FidelityCard.CardBarcode, _api.Read(db => db.FidelityCards.Find(hq.ContactId)).CardBarcode);
    }

    [Fact]
    public async Task Job31_ContactSentAgainIsUpdated()
    {
        var dto = new ContactDto { ContactId = Guid.NewGuid(), CountryId = 1, IsLegalPerson = false, FiscalCode = Fresh(), LastName = "Verdi", CreateStoreId = 311, CreateTime = DateTime.UtcNow };
        await _api.Till().PostAsJsonAsync("api/Contacts?storeId=311", dto);
        // Posting the same ContactId again updates the stored row: the changed last name proves
        // that, and no share is made.
        dto.LastName = "Gialli";

        var response = await _api.Till().PostAsJsonAsync("api/Contacts?storeId=311", dto);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal("Gialli", _api.Read(db => db.Contacts.Find(dto.ContactId)).LastName);
        Assert.Empty(Shares(311));
    }

    [Fact]
    public async Task Job32_PutSharedContactAddsAShare()
    {
        // The contact id is never seeded, so the share row is stored even though no contact row
        // exists.
        var contactId = Guid.NewGuid();

        var response = await _api.Till().PutAsJsonAsync("api/SharedContacts", new SharedContactDto { ContactId = contactId, StoreId = 320, ShareTime = DateTime.UtcNow });

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal(contactId, Assert.Single(Shares(320)).ContactId);
    }
}
