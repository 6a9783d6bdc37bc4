/*
 * Exposes Vat records as VatDto, adding only a constructor to BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class VatsController : BaseController<Vat, VatDto>
    {
        public VatsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
