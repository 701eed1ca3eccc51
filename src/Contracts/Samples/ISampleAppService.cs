/*
 * A sample app-service contract and its one-value result shape.
 */
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Personage.Samples
{
    public interface ISampleAppService : IApplicationService
    {
    }

    public class SampleDto
    {
        public int Value { get; set; }
    }
}
