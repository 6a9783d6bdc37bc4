/*
 * Binds Company and CompanyDto to BaseController, forwarding the context and mapper to the base
 * constructor; it declares no endpoints or overrides of its own.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Dtos;
using Entities;
using Entities.Entities;
using WebApi.Models.Api;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;


namespace WebApi.Controllers.Sync;


public class CompaniesController : BaseController<Company, CompanyDto>
{
    public CompaniesController(AppDbContext context, IMapper mapper) : base(context, mapper)
    {
    }
}
