/*
 * Exposes payment types through the generic base controller and adds no actions of its own.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{

    public class PaymentTypesController : BaseController<PaymentType, PaymentTypeDto>
    {
        public PaymentTypesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
