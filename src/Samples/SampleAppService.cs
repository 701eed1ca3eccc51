/*
 * Sample service whose two methods both return a SampleDto holding the fixed value 42; they differ
 * only in that GetAuthorizedAsync requires an authenticated caller.
 */
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Personage.Samples;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;

namespace QuaviNia.XTime.Personage.Samples;

public class SampleAppService : PersonageAppService, ISampleAppService
{
    public Task<SampleDto> GetAsync()
    {
        // Task.FromResult wraps the DTO in an already-completed task, since nothing here is
        // awaited.
        return Task.FromResult(
            new SampleDto
            {
                Value = 42
            }
        );
    }

    /// <summary>
    /// Authorize without a policy or role demands only an authenticated user, and anonymous calls
    /// are rejected.
    /// </summary>
    [Authorize]
    public Task<SampleDto> GetAuthorizedAsync()
    {
        return Task.FromResult(
            new SampleDto
            {
                Value = 42
            }
        );
    }
}
