/*
 * Checks the person services over HTTP on the shared host: the admin routes that create, read,
 * update, flag and page profiles, the not-found answers, the signed-in CRUD routes and the public
 * page. Profiles are made through CreateAsync with an anonymous client, and each test gives its
 * rows a fresh channelId or title suffix so that filters pick out only them. The public-page test
 * also writes real counts through the repository in a DI scope and checks that the page adds them
 * to the virtual ones.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Personage.Person;
using Volo.Abp.Application.Dtos;
using Xunit;
using Admin = QuaviNia.XTime.Personage.Person.Admin.Dtos;
using Dtos = QuaviNia.XTime.Personage.Person.Dtos;
using Public = QuaviNia.XTime.Personage.Person.Public.Dtos;

namespace QuaviNia.XTime.Personage.Tests;

[Collection("host")]
public class PersonageTests(HostFixture host)
{
    private const string AdminUrl = "api/app/personages-admin";

    /// <summary>
    /// Posts without a user, throws on any non-2xx answer and returns the created profile, whose Id
    /// the tests use.
    /// </summary>
    private async Task<Admin.PersonagesCreateResponseDto> CreateAsync(object profile)
    {
        var response = await host.Client().PostAsJsonAsync(AdminUrl, profile);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<Admin.PersonagesCreateResponseDto>();
    }

    [Fact]
    public async Task Admin_creates_reads_updates_flags_and_pages_profiles()
    {
        var client = host.Client();
        Guid channelId = Guid.NewGuid(), category1 = Guid.NewGuid(), category2 = Guid.NewGuid(), speciality = Guid.NewGuid();
        // jobTitle "a,,b" is read back as given but paged as ["a", "b"]: split at commas with the
        // empty part dropped.
        var alpha = await CreateAsync(new { channelId, title = "Alpha", jobTitle = "a,,b", description = "Painter", categoryIds = new[] { category1 }, specialityIds = new[] { speciality } });
        // Beta has an empty job title and is linked only to category2, so the category filter
        // below can tell the two apart.
        var beta = await CreateAsync(new { channelId, title = "Beta", jobTitle = "", categoryIds = new[] { category2 } });

        var read = await client.GetFromJsonAsync<Admin.PersonagesDto>($"{AdminUrl}/{alpha.Id}");
        Assert.Equal(("Alpha", "a,,b", "Painter"), (read.Title, read.JobTitle, read.Description));
        Assert.Equal(new[] { category1 }, read.CategoryIds);
        Assert.Equal(new[] { speciality }, read.SpecialityIds);

        (await client.PutAsJsonAsync($"{AdminUrl}/{alpha.Id}/is-hot", new { isHot = true })).EnsureSuccessStatusCode();
        (await client.PutAsJsonAsync($"{AdminUrl}/{beta.Id}/is-top", new { isTop = true })).EnsureSuccessStatusCode();

        async Task<PagedResultDto<Admin.PersonagesPageResponseDto>> PageAsync(string query) =>
            await client.GetFromJsonAsync<PagedResultDto<Admin.PersonagesPageResponseDto>>($"{AdminUrl}/page?channelId={channelId}&{query}");
        // Only alpha was flagged hot and only beta top.
        var hot = Assert.Single((await PageAsync("isHot=true")).Items);
        Assert.Equal(alpha.Id, hot.Id);
        Assert.Equal(new[] { "a", "b" }, hot.JobTitle);
        Assert.Equal(beta.Id, Assert.Single((await PageAsync("isTop=true")).Items).Id);
        Assert.Equal(beta.Id, Assert.Single((await PageAsync($"categoryId={category2}")).Items).Id);
        // "lph" is inside "Alpha", so the keyword matches within a title, not only at its start.
        Assert.Equal(alpha.Id, Assert.Single((await PageAsync("keyword=lph")).Items).Id);
        // Page 2 of size 1 over two profiles: one item, total still 2.
        var secondPage = await PageAsync("pageIndex=2&pageSize=1");
        Assert.Equal(2, secondPage.TotalCount);
        Assert.Single(secondPage.Items);

        // The update overwrites the description and replaces the links; a missing list clears them.
        var update = await client.PutAsJsonAsync($"{AdminUrl}/{alpha.Id}", new { title = "Alpha 2", jobTitle = "c", description = "Sculptor", categoryIds = new[] { category2 } });
        Assert.Equal("Alpha 2", (await update.Content.ReadFromJsonAsync<Admin.PersonagesUpdateResponseDto>()).Title);
        read = await client.GetFromJsonAsync<Admin.PersonagesDto>($"{AdminUrl}/{alpha.Id}");
        // channelId is not in the update body, yet it must survive.
        Assert.Equal(("Alpha 2", "Sculptor", channelId), (read.Title, read.Description, read.ChannelId));
        Assert.Equal(new[] { category2 }, read.CategoryIds);
        // The cleared speciality list reads back as null, not as an empty array.
        Assert.Null(read.SpecialityIds);
        // Alpha now links category2 as well, so both profiles match.
        Assert.Equal(2, (await PageAsync($"categoryId={category2}")).TotalCount);
    }

    [Fact]
    public async Task Admin_and_public_answer_404_for_an_unknown_profile()
    {
        var client = host.Client();
        var unknown = Guid.NewGuid();
        // Each call targets an id that was never created, across the admin read, update and both
        // flag routes and the public detail.
        var responses = new[]
        {
            await client.GetAsync($"{AdminUrl}/{unknown}"),
            await client.PutAsJsonAsync($"{AdminUrl}/{unknown}", new { title = "x" }),
            await client.PutAsJsonAsync($"{AdminUrl}/{unknown}/is-hot", new { isHot = true }),
            await client.PutAsJsonAsync($"{AdminUrl}/{unknown}/is-top", new { isTop = true }),
            await client.GetAsync($"api/app/personages-public/{unknown}"),
        };
        foreach (var response in responses)
        {
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            // Each 404 body must carry this error code.
            Assert.Contains("Personage:DataNotExists", await response.Content.ReadAsStringAsync());
        }
    }

    [Fact]
    public async Task Personages_crud_needs_sign_in_and_creates_lists_updates_and_deletes()
    {
        const string url = "api/app/personages";
        var anonymous = host.Client();
        // Without a user both reading and creating answer 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync(url)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.PostAsJsonAsync(url, new { title = "x" })).StatusCode);

        var client = host.Client("alice");
        var tag = Guid.NewGuid().ToString("N");
        var zed = await (await client.PostAsJsonAsync(url, new { channelId = Guid.NewGuid(), title = $"Zed {tag}" })).Content.ReadFromJsonAsync<Dtos.PersonagesDto>();
        // Amy has no channelId; its sort of 3 must be read back.
        var amy = await (await client.PostAsJsonAsync(url, new { title = $"Amy {tag}", sort = 3 })).Content.ReadFromJsonAsync<Dtos.PersonagesDto>();
        Assert.Equal(3, (await client.GetFromJsonAsync<Dtos.PersonagesDto>($"{url}/{amy.Id}")).Sort);

        // Title desc puts "Zed <tag>" ahead of "Amy <tag>"; the suffix filters out rows of other
        // tests.
        var sorted = await client.GetFromJsonAsync<PagedResultDto<Dtos.PersonagesDto>>($"{url}?sorting=Title desc&maxResultCount=1000");
        var titles = sorted.Items.Select(x => x.Title).Where(x => x.EndsWith(tag)).ToList();
        Assert.Equal(new[] { zed.Title, amy.Title }, titles);
        // One item per page, but the total equals the large page's total, so counting ignores
        // paging.
        var firstPage = await client.GetFromJsonAsync<PagedResultDto<Dtos.PersonagesDto>>($"{url}?maxResultCount=1");
        Assert.Single(firstPage.Items);
        Assert.Equal(sorted.TotalCount, firstPage.TotalCount);

        var updated = await (await client.PutAsJsonAsync($"{url}/{zed.Id}", new { title = "Zed 2", isHot = true })).Content.ReadFromJsonAsync<Dtos.PersonagesDto>();
        Assert.Equal(("Zed 2", true, zed.ChannelId), (updated.Title, updated.IsHot, updated.ChannelId));

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"{url}/{zed.Id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{url}/{zed.Id}")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"{url}/{amy.Id}")).StatusCode);
    }

    [Fact]
    public async Task Public_pages_by_sort_then_newest_with_real_plus_virtual_counts()
    {
        Guid channelId = Guid.NewGuid(), category = Guid.NewGuid();
        // Low has the smallest sort and virtual counts 5, 6 and 7; older and newer share sort 2
        // and a category, newer made second.
        var low = await CreateAsync(new { channelId, title = "Low", sort = 1, virtualViewCount = 5, virtualFavoriteCount = 6, virtualShareCount = 7, description = "Low one" });
        var older = await CreateAsync(new { channelId, title = "Older", sort = 2, categoryIds = new[] { category } });
        var newer = await CreateAsync(new { channelId, title = "Newer", sort = 2, categoryIds = new[] { category } });
        // A profile in another channel, with the highest sort, must not appear.
        await CreateAsync(new { channelId = Guid.NewGuid(), title = "Elsewhere", sort = 9 });

        using (var scope = host.Factory.Services.CreateScope())
        {
            var repository = scope.ServiceProvider.GetRequiredService<IPersonagesRepository>();
            // Real counts are set straight on the entity and saved by UpdateAsync.
            var model = await repository.FirstOrDefaultAsync(x => x.Id == low.Id);
            (model.ViewCount, model.FavoriteCount, model.ShareCount) = (1, 2, 3);
            await repository.UpdateAsync(model);
        }

        var client = host.Client();
        var page = await client.GetFromJsonAsync<PagedResultDto<Public.PersonagesPageResponseDto>>($"api/app/personages-public/page?channelId={channelId}");
        // Higher sort first, so the two sort-2 profiles lead; between them the later-made newer
        // comes before older, and low is last.
        Assert.Equal(new[] { newer.Id, older.Id, low.Id }, page.Items.Select(x => x.Id));
        // Each count is real plus virtual: 1+5=6, 2+6=8, 3+7=10.
        Assert.Equal((6, 8, 10), (page.Items[2].ViewCount, page.Items[2].FavoriteCount, page.Items[2].ShareCount));

        var linked = await client.GetFromJsonAsync<PagedResultDto<Public.PersonagesPageResponseDto>>($"api/app/personages-public/page?channelId={channelId}&categoryId={category}&pageSize=1");
        // Older and newer are linked to the category; pageSize=1 shows only the first, newer,
        // while the total stays 2.
        Assert.Equal(2, linked.TotalCount);
        Assert.Equal(newer.Id, Assert.Single(linked.Items).Id);

        var detail = await client.GetFromJsonAsync<Public.PersonagesDto>($"api/app/personages-public/{low.Id}");
        // The detail route gives the same summed counts as the page.
        Assert.Equal(("Low one", 6, 8, 10), (detail.Description, detail.ViewCount, detail.FavoriteCount, detail.ShareCount));
    }
}
