using Volo.Abp;
using Volo.Abp.ExceptionHandling;

namespace QuaviNia.XTime.Personage.Exceptions
{
    /// <summary>
    /// The named data does not exist; answers HTTP 404.
    /// </summary>
    public class DataNotExistsErrorException : BusinessException, IHasHttpStatusCode
    {
        public DataNotExistsErrorException(string name)
            : base("Personage:DataNotExists", $"{name} does not exist.")
        {
        }

        public int HttpStatusCode => 404;
    }
}
