/*
 * Generic wrapper that carries one Message value of type T.
 */
namespace WebApi.Helper;

public class ErrorMessageModel<T>
{
    public ErrorMessageModel(T message)
    {
        Message = message;
    }

    public T Message { get; set; }
}
