/*
 * Adds no actions, so FiscalExpenseType records travel as FiscalExpenseTypeDto through
 * BaseController, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class FiscalExpenseTypesController : BaseController<FiscalExpenseType, FiscalExpenseTypeDto>
    {

        public FiscalExpenseTypesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
