// Stand-in for Volo.Abp.Authorization (not served here): the error of a call that needs a signed-in caller.
using Volo.Abp.ExceptionHandling;

namespace Volo.Abp.Authorization;

public class AbpAuthorizationException : AbpException, IHasHttpStatusCode
{
    public AbpAuthorizationException(string message)
        : base(message)
    {
    }

    public int HttpStatusCode => 401;
}
