/*
 * Accepts one inventory with its containers and details by POST and syncs them in one save. The
 * header and each child go through UpsertEntityAsync with their own key selector. Each child
 * entity returned is added to the header's matching collection, and only then does
 * SaveChangesAsync run once and a confirmation message return.
 */
using Dtos;
using Entities;
using Entities.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WebApi.Helper;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;

namespace WebApi.Controllers.Sync;


[Authorize]
[Route("api/[controller]")]
[ApiController]
public class InventoriesController : ControllerBase
{

    protected readonly AppDbContext _context;
    protected readonly IMapper _mapper;

    public InventoriesController(AppDbContext context,
        IMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }



    [HttpPost]
    public async Task<IActionResult> PostInventory([FromBody] InventoryDto inventoryDto)
    {
        // Usar el extension method para obtener o crear la entidad
        var entity = await _context.UpsertEntityAsync<Inventory, InventoryDto>(_mapper, inventoryDto, dto => dto.InventoryId);

        // Walks the DTO's containers. A null collection here throws a NullReferenceException
        // before anything is saved.
        foreach (var containerDto in inventoryDto.InventoryContainers)
        {
            var inventoryContainer = await _context.UpsertEntityAsync<InventoryContainer, InventoryContainerDto>(_mapper, containerDto, dto => dto.InventoryContainerId);
            entity.InventoryContainers.Add(inventoryContainer);
        }

        // Details follow the same pattern as containers, keyed on InventoryDetailId and attached
        // to the header's InventoryDetails.
        foreach (var detailDto in inventoryDto.InventoryDetails)
        {
            var inventoryDetail = await _context.UpsertEntityAsync<InventoryDetail, InventoryDetailDto>(_mapper, detailDto, dto => dto.InventoryDetailId);
            entity.InventoryDetails.Add(inventoryDetail);
        }

        // A single SaveChangesAsync writes the header together with every child collected above.
        await _context.SaveChangesAsync();
        return Ok(new { message = "Inventories synced successfully" });
    }


}
