/*
 * Registers the sync endpoints for report parameters on the generic base controller, passing the
 * context and mapper through.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class ReportParametersController : BaseController<ReportParameter, ReportParameterDto>
    {
        public ReportParametersController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
