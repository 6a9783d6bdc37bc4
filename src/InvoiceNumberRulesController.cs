/*
 * Adds no actions, so InvoiceNumberRule records travel as InvoiceNumberRuleDto through
 * BaseController, built from the injected context and mapper.
 */
using AutoMapper;
using Entities;
using Entities.Entities;
using Dtos;

namespace WebApi.Controllers.Sync;

    public class InvoiceNumberRulesController : BaseController<InvoiceNumberRule, InvoiceNumberRuleDto>
    {

        public InvoiceNumberRulesController(AppDbContext context, IMapper mapper)
            : base(context, mapper)
        {
        }

    }
