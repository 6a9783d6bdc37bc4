/*
 * Exposes VoucherGenerator records as VoucherGeneratorDto through the members inherited from
 * BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class VoucherGeneratorsController : BaseController<VoucherGenerator, VoucherGeneratorDto>
    {
        public VoucherGeneratorsController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
