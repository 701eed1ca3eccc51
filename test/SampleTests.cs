/*
 * Checks that the sample endpoint returns JSON value 42, that its authorized action answers 401 to
 * a client built without a name, and returns 42 to a named client.
 */
using System.Net;
using Xunit;

namespace QuaviNia.XTime.Personage.Tests;

[Collection("host")]
public class SampleTests(HostFixture host)
{
    [Fact]
    public async Task Sample_answers_42_and_its_authorized_action_needs_sign_in()
    {
        Assert.Equal("{\"value\":42}", await host.Client().GetStringAsync("api/app/sample"));

        var anonymous = await host.Client().GetAsync("api/app/sample/authorized");
        Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);

        Assert.Equal("{\"value\":42}", await host.Client("alice").GetStringAsync("api/app/sample/authorized"));
    }
}
