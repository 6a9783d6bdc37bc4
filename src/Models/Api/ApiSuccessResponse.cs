/*
 * Success subtype of ApiResponse that adds nothing but its type.
 */
namespace WebApi.Models.Api;

public class ApiSuccessResponse<T> : ApiResponse<T>
{
    public ApiSuccessResponse(T message) : base(message)
    {
    }
}
