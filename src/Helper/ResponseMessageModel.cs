/*
 * Generic wrapper that carries one Message value of type T.
 */
namespace WebApi.Helper;

public class ResponseMessageModel<T>
{
    public ResponseMessageModel(T message)
    {
        Message = message;
    }

    public T Message { get; set; }
}
