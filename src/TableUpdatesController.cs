/*
 * Exposes TableUpdate records as TableUpdateDto through the members inherited from BaseController.
 */
using AutoMapper;
using Dtos;
using Entities;
using Entities.Entities;

namespace WebApi.Controllers.Sync
{
    public class TableUpdatesController : BaseController<TableUpdate, TableUpdateDto>
    {
        public TableUpdatesController(AppDbContext context, IMapper mapper) : base(context, mapper)
        {
        }
    }
}
