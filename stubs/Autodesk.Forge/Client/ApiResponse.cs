// Stand-in for the Forge SDK's typed answer: HTTP status and data.
namespace Autodesk.Forge.Client
{
    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, T data)
        {
            StatusCode = statusCode;
            Data = data;
        }

        public int StatusCode { get; }

        public T Data { get; }
    }
}
