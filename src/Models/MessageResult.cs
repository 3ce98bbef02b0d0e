namespace SoldaNo.Models
{
    //The answer of a JSON call, e.g. {"Message":"Valid Email"}.
    public class MessageResult<T>
    {
        public MessageResult(T message)
        {
            Message = message;
        }

        public T Message { get; private set; }
    }
}
