/*
 * Serves contact data to authenticated clients that sync stores and cash registers, and takes in
 * contacts posted by those stores. The SyncIn action runs a keyset-paged raw SQL query that
 * returns only contact keys. It serializes those keys into one XML string, which two more queries
 * use to load the contacts and their fidelity cards in page order. It then maps the results to
 * DTOs, with their collections nulled and each card attached. PostContact looks for an existing
 * contact with the same fiscal code or fidelity barcode: a recent match becomes a shared-contact
 * link, and otherwise it inserts or updates the posted contact and card. GetDownloadAsync looks
 * contacts up by id, fiscal code or barcode and can record the share.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using System.Data;
using System.Reflection;
using System.Xml.Linq;




namespace WebApi.Controllers.Sync
{
    /// <summary>
    /// Every action requires an authenticated caller, and the route resolves to api/Contacts.
    /// </summary>
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class ContactsController : ControllerBase
    {
        protected readonly AppDbContext _context;
        protected readonly IMapper _mapper;
        /// <summary>
        /// Computed once per type: the writable public instance properties of ContactDto whose type
        /// is enumerable but not string. A List&lt;T&gt; property qualifies, while a string
        /// property is excluded even though string implements IEnumerable.
        /// </summary>
        private static readonly PropertyInfo[] ContactSyncCollectionProperties =
            typeof(ContactDto).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(x => x.CanWrite && x.PropertyType != typeof(string) && typeof(System.Collections.IEnumerable).IsAssignableFrom(x.PropertyType))
                .ToArray();
        private const string SyncInContactKeysSql = @"WITH VisibleStores AS
(
    SELECT S.StoreId
    FROM dbo.Stores S
    WHERE @CompanyId IS NOT NULL
      AND S.CompanyId = @CompanyId

    UNION ALL

    SELECT VS.StoreId
    FROM dbo.GetVisibleStores(@StoreId) VS
    WHERE @CompanyId IS NULL
)
SELECT TOP (@PageSize)
    C.ContactId,
    C.LastUpdateTime,
    @StoreId AS StoreId,
    @CashRegister AS CashRegister
FROM dbo.Contacts C
WHERE
    (
        C.CreateStoreId IN (SELECT StoreId FROM VisibleStores)
        OR EXISTS
        (
            SELECT 1
            FROM dbo.SharedContacts SC
            WHERE SC.ContactId = C.ContactId
              AND SC.StoreId IN (SELECT StoreId FROM VisibleStores)
        )
    )
    AND
    (
        C.LastUpdateTime > @LastSyncTime
        OR
        (
            C.LastUpdateTime = @LastSyncTime
            AND C.ContactId > @LastContactId
        )
    )
ORDER BY
    C.LastUpdateTime,
    C.ContactId";
        /// <summary>
        /// Shreds the XML from CreateContactIdsXml into (ContactId, SortOrder) rows and returns
        /// full contact rows in the key query's order. Ids with no contact row drop out through the
        /// inner join.
        /// </summary>
        private const string SyncInContactsByIdsSql = @"WITH ContactIds AS
(
    SELECT
        ContactNode.value('@contactId', 'uniqueidentifier') AS ContactId,
        ContactNode.value('@sortOrder', 'int') AS SortOrder
    FROM @ContactIdsXml.nodes('/ids/id') AS ContactIds(ContactNode)
)
SELECT C.*
FROM ContactIds CI
INNER JOIN dbo.Contacts C
    ON C.ContactId = CI.ContactId
ORDER BY CI.SortOrder";
        /// <summary>
        /// Same shredding as the contact query, but returns fidelity card rows joined on ContactId,
        /// in the same order.
        /// </summary>
        private const string SyncInFidelityCardsByIdsSql = @"WITH ContactIds AS
(
    SELECT
        ContactNode.value('@contactId', 'uniqueidentifier') AS ContactId,
        ContactNode.value('@sortOrder', 'int') AS SortOrder
    FROM @ContactIdsXml.nodes('/ids/id') AS ContactIds(ContactNode)
)
SELECT FC.*
FROM ContactIds CI
INNER JOIN dbo.FidelityCards FC
    ON FC.ContactId = CI.ContactId
ORDER BY CI.SortOrder";

        /// <summary>
        /// ASP.NET Core creates the controller per request, so the context and mapper are shared by
        /// the calls within one action.
        /// </summary>
        public ContactsController(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        [HttpGet("SyncIn")]
        [ProducesResponseType(200)]
        public async Task<ActionResult<List<ContactDto>>> GetSyncInAsync(
            int storeId,
            int cashRegister,
            DateTime lastSyncTime,
            Guid lastContactId,
            int? companyId = null,
            int pageSize = 10000)
        {
            try
            {
                int safeCashRegister = cashRegister;
                // Clamps the page size to at most 10000, with zero or negative meaning the full
                // 10000. For example, 25000 becomes 10000, -5 becomes 10000 and 500 stays 500.
                int safePageSize = pageSize <= 0 ? 10000 : Math.Min(pageSize, 10000);
                // First round trip: only the next page's keys, read without change tracking
                // because nothing is saved.
                var preparedContacts = await _context.WorkPreparedContacts
                    .FromSqlRaw(SyncInContactKeysSql, CreateSyncInParameters(
                        storeId,
                        safeCashRegister,
                        lastSyncTime,
                        lastContactId,
                        companyId,
                        safePageSize))
                    .AsNoTracking()
                    .ToListAsync();

                // An empty key page means the client is caught up, so the two XML queries are
                // skipped.
                if (preparedContacts.Count == 0)
                {
                    return Ok(new List<ContactDto>());
                }

                // For two keys this yields <ids><id sortOrder="0" contactId="…"/><id sortOrder="1"
                // contactId="…"/></ids>. The same string drives both following queries, so
                // contacts and cards share one order.
                string contactIdsXml = CreateContactIdsXml(preparedContacts);

                var contacts = await _context.Contacts
                    .FromSqlRaw(SyncInContactsByIdsSql, CreateContactIdsXmlParameter(contactIdsXml))
                    .AsNoTracking()
                    .ToListAsync();

                // A new SqlParameter is built for this query because a parameter object cannot sit
                // in two commands' collections at once.
                var fidelityCards = await _context.FidelityCards
                    .FromSqlRaw(SyncInFidelityCardsByIdsSql, CreateContactIdsXmlParameter(contactIdsXml))
                    .AsNoTracking()
                    .ToListAsync();

                // Each card's Movements and Receipts are nulled so they are not serialized.
                // ToDictionary throws on a repeated ContactId, and the catch turns that into a 400
                // response.
                var fidelityCardsByContactId = fidelityCards
                    .Select(x => _mapper.Map<FidelityCardDto>(x))
                    .Select(x =>
                    {
                        x.Movements = null;
                        x.Receipts = null;
                        return x;
                    })
                    .ToDictionary(x => x.ContactId);

                // Contacts keep the SortOrder sequence. After the collections are cleared, the
                // card is attached, or null when the contact has none.
                var contactDtos = contacts
                    .Select(contact =>
                    {
                        var dto = _mapper.Map<ContactDto>(contact);
                        ClearUnusedSyncCollections(dto);
                        dto.FidelityCard = fidelityCardsByContactId.GetValueOrDefault(dto.ContactId);
                        return dto;
                    })
                    .ToList();

                return Ok(contactDtos);
            }
            catch (Exception ex)
            {
                // Any database or mapping failure returns 400 with the exception message.
                return BadRequest(new { Message = ex.Message });
            }
        }

        [HttpGet]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public virtual async Task<ActionResult<List<ContactDto>>> GetListAsync(int storeId, int cashRegister, int skip, int top, DateTime lastUpdateTime)
        {
            try
            {
                // Ids of contacts shared with this store and updated after lastUpdateTime. The
                // list is materialized first and then sent back inside the next query's Contains.
                var sharedContactIds = await _context.SharedContacts
                    .Where(sc => sc.StoreId == storeId)
                    .Join(_context.Contacts,
                          sc => sc.ContactId,
                          c => c.ContactId,
                          (sc, c) => new { sc.ContactId, c.LastUpdateTime })
                    .Where(x => x.LastUpdateTime > lastUpdateTime)
                    .Select(x => x.ContactId)
                    .Distinct()
                    .ToListAsync();

                // The store's own contacts and those shared with it are paged together.
                var contacts = await _context.Contacts
                    .Where(c => c.CreateStoreId == storeId || sharedContactIds.Contains(c.ContactId))
                    .Where(c => c.LastUpdateTime > lastUpdateTime)
                    .OrderBy(c => c.LastUpdateTime).ThenBy(c => c.ContactId)
                    .Skip(skip)
                    .Take(top)
                    .ProjectTo<ContactDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();

                // Offset paging with skip and top is stable only because ThenBy on ContactId
                // breaks ties between equal timestamps.
                return Ok(contacts);
            }
            catch (Exception ex)
            {
                return BadRequest(new { Message = ex.Message });
            }
        }

        /// <summary>
        /// Decides between linking the store to an existing contact and inserting or updating the
        /// posted one.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> PostContact([FromBody] ContactDto contactDto, int storeId)
        {
            // Holds the id of an existing contact that the posted one matches; null means no match
            // has been found yet.
            Guid? hqContactId = null;
            try
            {
                // The fiscal code match is tried only for natural persons with CountryId 1 and a
                // non-empty code. The posted contact itself is excluded by ContactId.
                if (contactDto.IsLegalPerson == false)
                {
                    if (contactDto.CountryId == 1 &&  !string.IsNullOrEmpty(contactDto.FiscalCode))
                    {

           
                    //first check fiscal code
                    var contactByFiscalCode = await _context.Set<Contact>()
                        .Where(x => x.FiscalCode == contactDto.FiscalCode)
                        .Where(x => x.CountryId == contactDto.CountryId)
                        .Where(x => x.IsLegalPerson == contactDto.IsLegalPerson)
                        .Where(x => x.ContactId != contactDto.ContactId)
                        .FirstOrDefaultAsync();

                    if (contactByFiscalCode is not null)
                    {
                        hqContactId = contactByFiscalCode.ContactId;
                        }
                    }
                }
                    

                // The barcode match runs only when the fiscal code found nothing and the barcode
                // is longer than one character. "7" is skipped, while " 12" (length 3) is checked,
                // and both sides are compared after trimming leading whitespace.
                if (hqContactId == null)
                {
                    //then check fidelity
                    
                    if (contactDto.FidelityCard?.CardBarcode?.Length > 1)
                    {
                        // if they belong to a different contact
                        bool? isSameContact = null;

                        var contactByFidelityCode = await _context.Set<Contact>()
                        .Where(x => (x.FidelityCard != null
                                    && contactDto.FidelityCard != null
                                    && x.FidelityCard.CardBarcode.TrimStart() == contactDto.FidelityCard.CardBarcode.TrimStart())
                                    || (x.FidelityCard == null
                                    && contactDto.FidelityCard == null)
                                    )
                        .Where(x => x.ContactId != contactDto.ContactId)
                        .FirstOrDefaultAsync();

                        // On a match, the contact counts as the same person if the emails agree,
                        // if the first and last names agree, or if they agree swapped. For
                        // example, posted First "B", Last "A" matches stored First "A", Last "B".
                        // Because of ?., two null names also compare equal.
                        if (contactByFidelityCode is not null)
                        {
                            hqContactId = contactByFidelityCode.ContactId;

                            //do they have the same name and the same email
                            if ((contactDto.Email != null && contactByFidelityCode.Email?.TrimStart() == contactDto.Email.TrimStart())
                                || ((contactByFidelityCode.FirstName?.TrimStart() == contactDto.FirstName?.TrimStart()
                                 && contactByFidelityCode.LastName?.TrimStart() == contactDto.LastName?.TrimStart())
                                || (contactByFidelityCode.FirstName?.TrimStart() == contactDto.LastName?.TrimStart()
                                && contactByFidelityCode.LastName?.TrimStart() == contactDto.FirstName?.TrimStart())))
                            {
                                isSameContact = true;
                            }
                            else
                            {
                                isSameContact = false;
                            }
                        }

                        /*
                         * With the same fidelity card
                         * if they belong to the same person dont save the fidelity card, just recycle the person
                         * if it is not the same person, save without the fidelity card
                         */

                        if (hqContactId != null)
                        {
                            // A different person holding the same card drops the match and the
                            // card, so the contact is saved as its own record without a card.
                            if (isSameContact == false)
                            {
                                hqContactId = null;
                                contactDto.FidelityCard = null;
                            }
                        }
                    }
                }


                // A match becomes a shared link only when the posted CreateTime is under two hours
                // before UTC now. A contact created three hours ago falls through to the upsert
                // under its own ContactId, even when a match was found.
                if (hqContactId != null && contactDto.CreateTime > DateTime.UtcNow.AddHours(-2))
                {
                    await CreateSharedContact(storeId, hqContactId, contactDto);
                    return Ok(new { Message = $"Created shared contact with id {hqContactId} successfully" });
                }

                //neither fidelity card and fiscal code has guid

                bool isNew = false;
                // Upsert by primary key: the mapper overwrites fields on a found or new entity
                // alike. ReceiveTime is set afterwards so the mapping cannot overwrite it.
                var contact = await _context.Set<Contact>().FindAsync(contactDto.ContactId);
                if (contact is null)
                {
                    contact = new Contact();
                    isNew = true;
                }

                _mapper.Map(contactDto, contact);
                contact.ReceiveTime = DateTime.UtcNow;


                if (isNew)
                {
                    // Only new entities are added, since a found entity is already tracked and its
                    // changes are detected on save.
                    _context.Set<Contact>().Add(contact);
                }




                // The card is looked up with the contact id as its key. If the DTO carries no
                // card, any stored card is left untouched.
                var fidelityCard = await _context.Set<FidelityCard>().FindAsync(contactDto.ContactId);


                if (contactDto.FidelityCard != null)
                {
                    if (fidelityCard is not null)
                    {
                        _mapper.Map(contactDto.FidelityCard, fidelityCard);
                    }
                    else
                    {
                        var newFidelityCard = new FidelityCard();
                        _mapper.Map(contactDto.FidelityCard, newFidelityCard);
                        _context.Add(newFidelityCard);
                    }
                }

                
                // One SaveChangesAsync commits the contact and card changes together.
                await _context.SaveChangesAsync();


                return Ok(new { Message = "Contact synced successfully" });
            }
            catch (Exception ex)
            {
                // Failures here return 500, not the 400 used by the read actions.
                return StatusCode(500, "Error updating Contacts : " + ex.Message);
            }
        }


        [HttpGet("Download")]
        [ProducesResponseType(200)]
        [ProducesResponseType(404)]
        public virtual async Task<ActionResult<List<ContactDto>>> GetDownloadAsync(int storeId, int cashRegister, Guid contactId, string fiscalCode, string fidelityCardBarcode, bool exist)
        {
            try
            {
                // The inner join means a contact with no fidelity card is never returned, even
                // when its id matches. A null fiscalCode or barcode disables that criterion, and
                // several contacts can match.
                var contactsWithCards = await _context.Contacts

                    .Join(_context.FidelityCards,
                          c => c.ContactId,
                          fd => fd.ContactId,
                          (c, fd) => new { Contact = c, FidelityCard = fd })
                    .Where(x => x.Contact.ContactId == contactId
                            || (fiscalCode != null && x.Contact.FiscalCode == fiscalCode)
                            || (fidelityCardBarcode != null && x.FidelityCard.CardBarcode == fidelityCardBarcode))
                    .Select(x => x.Contact)
                    .ProjectTo<ContactDto>(_mapper.ConfigurationProvider)
                    .ToListAsync();

                // No contact with a card matched any of the three criteria.
                if (contactsWithCards.Count == 0)
                {
                    return NotFound();
                }

                // When exist is false, a share row is recorded for the first result only, built
                // through the mapper from a SharedContactDto.
                if (!exist)
                {
                    var sharedContact = new SharedContact();
                    _mapper.Map<SharedContactDto, SharedContact>(new SharedContactDto
                        {
                            StoreId = storeId,
                            ContactId = contactsWithCards.First().ContactId,
                            ShareTime = DateTime.UtcNow
                        }, sharedContact);
                    _context.Set<SharedContact>().Add(sharedContact);
                    await _context.SaveChangesAsync();
                }

                return Ok(contactsWithCards);
            }
            catch (Exception ex)
            {
                return BadRequest(new { Message = ex.Message });
            }
        }

        /// <summary>
        /// Adds a (hqContactId, storeId) share row only if none exists and saves at once; an
        /// existing row keeps its ShareTime. The only caller passes a non-null hqContactId, so
        /// .Value does not throw.
        /// </summary>
        private async Task CreateSharedContact(int storeId, Guid? hqContactId, ContactDto contact)
        {
            var sharedContact = await _context.SharedContacts
                .Where(x => x.ContactId == hqContactId)
                .Where(x => x.StoreId == storeId)
                .FirstOrDefaultAsync();

            if (sharedContact is null)
            {
                var newSharedContact = new SharedContact()
                {
                    StoreId = storeId,
                    ContactId = hqContactId.Value,
                    ShareTime = DateTime.UtcNow,
                };

                _context.Add(newSharedContact);
                await _context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Uses reflection to null every cached collection property, so the SyncIn payload carries
        /// the scalar fields and only the card attached afterwards.
        /// </summary>
        private static void ClearUnusedSyncCollections(ContactDto dto)
        {
            foreach (var property in ContactSyncCollectionProperties)
            {
                property.SetValue(dto, null);
            }
        }

        /// <summary>
        /// A missing company id is sent as DBNull so SQL sees NULL and takes the GetVisibleStores
        /// branch. lastSyncTime is typed as SQL Server datetime, so it must fall within that type's
        /// range, starting in 1753.
        /// </summary>
        private static SqlParameter[] CreateSyncInParameters(
            int storeId,
            int cashRegister,
            DateTime lastSyncTime,
            Guid lastContactId,
            int? companyId,
            int pageSize)
        {
            return
            [
                new SqlParameter("@StoreId", SqlDbType.Int) { Value = storeId },
                new SqlParameter("@CashRegister", SqlDbType.Int) { Value = cashRegister },
                new SqlParameter("@LastSyncTime", SqlDbType.DateTime) { Value = lastSyncTime },
                new SqlParameter("@LastContactId", SqlDbType.UniqueIdentifier) { Value = lastContactId },
                new SqlParameter("@CompanyId", SqlDbType.Int) { Value = companyId.HasValue ? companyId.Value : DBNull.Value },
                new SqlParameter("@PageSize", SqlDbType.Int) { Value = pageSize },
            ];
        }

        /// <summary>
        /// The Select index gives a zero-based sortOrder matching the key page's order.
        /// DisableFormatting emits the XML on one line without indentation.
        /// </summary>
        private static string CreateContactIdsXml(List<WorkPreparedContact> preparedContacts)
        {
            return new XElement("ids",
                preparedContacts.Select((contact, index) =>
                    new XElement("id",
                        new XAttribute("sortOrder", index),
                        new XAttribute("contactId", contact.ContactId)))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Typed as xml so the queries can call nodes() and value() on it.
        /// </summary>
        private static SqlParameter CreateContactIdsXmlParameter(string contactIdsXml)
        {
            return new SqlParameter("@ContactIdsXml", SqlDbType.Xml) { Value = contactIdsXml };
        }
    }
}
