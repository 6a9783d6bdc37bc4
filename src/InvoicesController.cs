/*
 * Accepts an invoice with its details by POST. The header and each detail are upserted through
 * UpsertEntityAsync on the same context, keyed on InvoiceId and InvoiceDetailId. The header's
 * ReceivedTime is set to the server's local time, and one SaveChangesAsync persists the tracked
 * changes before an empty 200 returns.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;
using WebApi.Helper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Diagnostics;

namespace WebApi.Controllers.Sync
{
    [Authorize]
    [Route("api/[controller]")]
    [ApiController]
    public class InvoicesController : ControllerBase
    {

        protected readonly AppDbContext _context;
        protected readonly IMapper _mapper;

        public InvoicesController(AppDbContext context,
            IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }


        [HttpPost]
        public async Task<IActionResult> PostInvoice([FromBody] InvoiceDto invoiceDto) {

            // Usar el extension method para obtener o crear la entidad
            var entity = await _context.UpsertEntityAsync<Invoice, InvoiceDto>(_mapper, invoiceDto, dto => dto.InvoiceId);

            // Each detail goes through the same context, so whatever the helper tracks for it is
            // included in the save below.
            foreach (var detailDto in invoiceDto.InvoiceDetails)
            {
                var invoiceDetail = await _context.UpsertEntityAsync<InvoiceDetail, InvoiceDetailDto>(_mapper, detailDto, dto => dto.InvoiceDetailId);

            }
            // Actualizar datos específicos
            entity.ReceivedTime = DateTime.Now;

            // Saves once, after all details and the ReceivedTime stamp are in place.
            await _context.SaveChangesAsync();

            return Ok();
        }
    }
}
