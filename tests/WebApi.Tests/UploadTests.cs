/*
 * Posts one upload per controller route and checks both the status codes and the stored rows.
 * Upload maps a route to a pair: a DTO factory that takes the modify time, and a query that counts
 * matching rows in each table the upload touches. The theory posts once anonymously and twice
 * through Till(), the second time with a later time. It then expects every count to be exactly 1,
 * which shows that a resend updates the rows rather than duplicating them.
 */
using System.Net;
using System.Net.Http.Json;
using Dtos;
using Entities;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Tests;

public class UploadTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _api;

    public UploadTests(ApiFactory api) => _api = api;

    /// <summary>
    /// Guid-keyed uploads reuse the same id for every nested row, int-keyed ones use n, and voucher
    /// uploads use code. Child counts also match the parent key (ReceiptId, MovementId,
    /// StoreDayCloseId, and InventoryId read by name through EF.Property), so a child stored under
    /// the wrong parent counts 0. The switch has no default arm, so an unknown route throws
    /// SwitchExpressionException.
    /// </summary>
    private static (Func<DateTime, object> Dto, Func<AppDbContext, DateTime, int[]> Rows) Upload(string controller, Guid id, int n, string code) => controller switch
    {
        "Receipts" => (t => new ReceiptDto
        {
            ReceiptId = id, ReceiptPayments = [new() { ReceiptPaymentId = id, ReceiptId = id }], ReceiptDiscounts = [new() { ReceiptDiscountId = id, ReceiptId = id }],
            Movements = [new() { MovementId = id, ReceiptId = id, ModifyTime = t, MovementDiscounts = [new() { MovementDiscountId = id }] }]
        }, (db, t) => [db.Receipts.Count(x => x.ReceiptId == id), db.ReceiptPayments.Count(x => x.ReceiptPaymentId == id && x.ReceiptId == id), db.ReceiptDiscounts.Count(x => x.ReceiptDiscountId == id && x.ReceiptId == id),
            db.Movements.Count(x => x.MovementId == id && x.ReceiptId == id && x.ModifyTime == t), db.MovementDiscounts.Count(x => x.MovementDiscountId == id && x.MovementId == id)]),
        "Invoices" => (t => new InvoiceDto { InvoiceId = id, InvoiceDetails = [new() { InvoiceDetailId = id, InvoiceId = id }] },
            (db, t) => [db.Invoices.Count(x => x.InvoiceId == id), db.InvoiceDetails.Count(x => x.InvoiceDetailId == id && x.InvoiceId == id)]),
        "Inventories" => (t => new InventoryDto { InventoryId = id, InventoryContainers = [new() { InventoryContainerId = id }], InventoryDetails = [new() { InventoryDetailId = id }] },
            (db, t) => [db.Inventories.Count(x => x.InventoryId == id), db.InventoryContainers.Count(x => x.InventoryContainerId == id && EF.Property<Guid?>(x, "InventoryId") == id),
                db.InventoryDetails.Count(x => x.InventoryDetailId == id && EF.Property<Guid?>(x, "InventoryId") == id)]),
        "MoneyMovements" => (t => new MoneyMovementDto { MoneyMovementId = id }, (db, t) => [db.MoneyMovements.Count(x => x.MoneyMovementId == id)]),
        "FidelityTransactions" => (t => new FidelityTransactionDto { TransactionId = id }, (db, t) => [db.FidelityTransactions.Count(x => x.TransactionId == id)]),
        "StoreDayCloses" => (t => new StoreDayCloseDto { StoreDayCloseId = id, StoreDayCloseVats = [new() { StoreDayCloseVatId = id, StoreDayCloseId = id }], MoneyMovements = [new() { MoneyMovementId = id, StoreDayCloseId = id }] },
            (db, t) => [db.StoreDayCloses.Count(x => x.StoreDayCloseId == id), db.StoreDayCloseVats.Count(x => x.StoreDayCloseVatId == id && x.StoreDayCloseId == id),
                db.MoneyMovements.Count(x => x.MoneyMovementId == id && x.StoreDayCloseId == id)]),
        "StoreMonthCloses" => (t => new StoreMonthCloseDto { StoreMonthCloseId = id }, (db, t) => [db.StoreMonthCloses.Count(x => x.StoreMonthCloseId == id)]),
        "SessionsHQR" => (t => new SessionDto { SessionId = n }, (db, t) => [db.Sessions.Count(x => x.SessionId == n)]),
        "TransactionSignatures" => (t => new TransactionsSignatureDto { TransactionSignatureId = n }, (db, t) => [db.TransactionsSignatures.Count(x => x.TransactionSignatureId == n)]),
        "Vouchers" => (t => new VoucherDto { VoucherCode = code }, (db, t) => [db.Vouchers.Count(x => x.VoucherCode == code)]),
        "Vouchers/VoucherMovements" => (t => new VoucherMovementDto { MovementNumber = code }, (db, t) => [db.VoucherMovements.Count(x => x.MovementNumber == code)]),
        "Prescribers" => (t => new PrescriberDto { PrescriberId = id }, (db, t) => [db.Prescribers.Count(x => x.PrescriberId == id)]),
        "ClinicalStatus" => (t => new ClinicalStatusDto { ClinicalStatusId = id, ModifyTime = t }, (db, t) => [db.ClinicalStatus.Count(x => x.ClinicalStatusId == id && x.ModifyTime == t)]),
        "Prospects" => (t => new ProspectDto { ProspectsId = id }, (db, t) => [db.Prospects.Count(x => x.ProspectsId == id)]),
    };

    /// <summary>
    /// Each case pairs a job number with a route. 42 appears twice, for vouchers and for voucher
    /// movements, and the number changes the checks only for 36 and 45.
    /// </summary>
    [Theory]
    [InlineData(33, "Receipts")]
    [InlineData(34, "Invoices")]
    [InlineData(35, "Inventories")]
    [InlineData(36, "MoneyMovements")]
    [InlineData(37, "FidelityTransactions")]
    [InlineData(38, "StoreDayCloses")]
    [InlineData(39, "StoreMonthCloses")]
    [InlineData(40, "SessionsHQR")]
    [InlineData(41, "TransactionSignatures")]
    [InlineData(42, "Vouchers")]
    [InlineData(42, "Vouchers/VoucherMovements")]
    [InlineData(43, "Prescribers")]
    [InlineData(44, "ClinicalStatus")]
    [InlineData(45, "Prospects")]
    public async Task Job33To45_UploadIsStoredWithItsRowsAndUpdatedWhenSentAgain(int job, string controller)
    {
        // Fresh keys for each case keep rows from the other cases on the shared fixture out of the
        // counts. n starts at 1, so it is never zero.
        var (dto, rows) = Upload(controller, Guid.NewGuid(), Random.Shared.Next(1, int.MaxValue), Guid.NewGuid().ToString("N"));
        // The two times differ, so the ModifyTime checks on movements and clinical status show
        // that the resend's values were stored.
        var (first, second) = (new DateTime(2024, 5, 1, 8, 0, 0), new DateTime(2024, 5, 2, 9, 30, 0));

        // The anonymous post goes first. For Prospects it succeeds, so the Till() post that
        // follows is already a resend.
        var anonymous = await _api.CreateClient().PostAsJsonAsync($"api/{controller}", dto(first));
        var sent = await _api.Till().PostAsJsonAsync($"api/{controller}", dto(first));
        var sentAgain = await _api.Till().PostAsJsonAsync($"api/{controller}", dto(second));

        // Only job 45, Prospects, accepts an upload without a token.
        Assert.Equal(job == 45 ? HttpStatusCode.OK : HttpStatusCode.Unauthorized, anonymous.StatusCode);
        Assert.Equal(HttpStatusCode.OK, sent.StatusCode);
        Assert.Equal(HttpStatusCode.OK, sentAgain.StatusCode);
        // The counts are read with the second time, and each must be 1. A resend that added a row
        // or kept the first time fails here.
        Assert.All(_api.Read(db => rows(db, second)), count => Assert.Equal(1, count));
        // Only the money movements route has its reply text checked.
        if (job == 36)
            Assert.Contains("MoneyMovements synced successfully", await sentAgain.Content.ReadAsStringAsync());
    }
}
