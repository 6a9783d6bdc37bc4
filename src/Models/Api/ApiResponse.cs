/*
 * Base response that holds a Message of type T, set at construction.
 */
namespace WebApi.Models.Api;

public class ApiResponse<T>
{
    public ApiResponse(T message)
    {
        Message = message;
    }

    public T Message { get; set; }
}
