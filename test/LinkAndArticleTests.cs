/*
 * Drives the link, info, speciality and personage-article services over HTTP on the shared host.
 * Each test uses fresh Guids or a random title suffix, so it can pick out its own rows in a
 * database that other tests also fill. The article test writes its rows straight through the
 * repositories, then checks paging, filters and the joined categories and tags through the public
 * page route.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.CMS.Article;
using QuaviNia.XTime.CMS.Manager;
using QuaviNia.XTime.Personage.Article;
using QuaviNia.XTime.Personage.Article.Public.Dtos;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;
using QuaviNia.XTime.Site.Site;
using Volo.Abp.Application.Dtos;
using Xunit;

namespace QuaviNia.XTime.Personage.Tests;

[Collection("host")]
public class LinkAndArticleTests(HostFixture host)
{
    /// <summary>
    /// Throws on a non-2xx status, so a failed call ends the test there, then reads the body as a
    /// JsonElement whose camelCase properties the tests look up by name.
    /// </summary>
    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    /// <summary>
    /// Each row names a link service and the JSON name of the key that, together with personageId,
    /// identifies one of its rows.
    /// </summary>
    [Theory]
    [InlineData("personage-categories", "categoryId")]
    [InlineData("personage-specialities", "specialityId")]
    [InlineData("personage-top-details", "categoryId")]
    [InlineData("personage-top-articles", "articleId")]
    public async Task Link_service_creates_gets_lists_updates_and_deletes_by_key(string service, string otherKey)
    {
        var url = "api/app/" + service;
        Guid personageId = Guid.NewGuid(), first = Guid.NewGuid(), second = Guid.NewGuid(), tenantId = Guid.NewGuid();
        // A client made without a user sends no Authorization header, so even the list must be
        // refused.
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client().GetAsync(url)).StatusCode);

        var client = host.Client("alice");
        foreach (var other in new[] { first, second })
        {
            // A dictionary is used because the second key's name varies by row, which an anonymous
            // type can't express.
            var created = await JsonAsync(await client.PostAsJsonAsync(url, new Dictionary<string, object> { ["personageId"] = personageId, [otherKey] = other }));
            Assert.Equal(other, created.GetProperty(otherKey).GetGuid());
        }

        var read = await JsonAsync(await client.GetAsync($"{url}/{personageId}/{second}"));
        Assert.Equal(personageId, read.GetProperty("personageId").GetGuid());
        Assert.Equal(second, read.GetProperty(otherKey).GetGuid());

        // The page holds one item while totalCount counts every row; it is checked as at least 2
        // because other tests on the shared host may add rows to the same table.
        var page = await JsonAsync(await client.GetAsync($"{url}?maxResultCount=1"));
        Assert.Equal(1, page.GetProperty("items").GetArrayLength());
        Assert.True(page.GetProperty("totalCount").GetInt64() >= 2);

        var updated = await JsonAsync(await client.PutAsJsonAsync($"{url}/{personageId}/{first}", new { tenantId }));
        Assert.Equal(tenantId, updated.GetProperty("tenantId").GetGuid());

        // Deleting (personageId, first) must leave (personageId, second) readable, so the delete
        // matches both keys and not the person alone.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"{url}/{personageId}/{first}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{url}/{personageId}/{first}")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"{url}/{personageId}/{second}")).StatusCode);
    }

    [Fact]
    public async Task Personage_infos_are_kept_by_person()
    {
        const string url = "api/app/personage-infos";
        // Creating is refused as well as reading when no user is given.
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client().PostAsJsonAsync(url, new { personageId = Guid.NewGuid() })).StatusCode);

        var client = host.Client("alice");
        Guid ann = Guid.NewGuid(), bob = Guid.NewGuid();
        // Info rows are keyed by personageId alone, so the person id is also the path key below.
        await JsonAsync(await client.PostAsJsonAsync(url, new { personageId = ann, description = "Ann's" }));
        await JsonAsync(await client.PostAsJsonAsync(url, new { personageId = bob, description = "Bob's" }));
        Assert.Equal("Bob's", (await JsonAsync(await client.GetAsync($"{url}/{bob}"))).GetProperty("description").GetString());
        Assert.Equal("Ann 2", (await JsonAsync(await client.PutAsJsonAsync($"{url}/{ann}", new { description = "Ann 2" }))).GetProperty("description").GetString());
        Assert.Equal(1, (await JsonAsync(await client.GetAsync($"{url}?maxResultCount=1"))).GetProperty("items").GetArrayLength());

        // Deleting Ann's row answers 204 and leaves Bob's still found.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"{url}/{ann}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{url}/{ann}")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync($"{url}/{bob}")).StatusCode);
    }

    [Fact]
    public async Task Specialities_crud_needs_sign_in_and_maps_create_and_update()
    {
        const string url = "api/app/specialities";
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client().GetAsync(url)).StatusCode);

        var client = host.Client("alice");
        // A random suffix on both titles lets the sorted list below be cut down to this test's two
        // rows.
        var tag = Guid.NewGuid().ToString("N");
        var channelId = Guid.NewGuid();
        var drawing = await (await client.PostAsJsonAsync(url, new { channelId, code = "D", title = $"Drawing {tag}", ico = "d.png", sort = 2 })).Content.ReadFromJsonAsync<SpecialitiesDto>();
        // Singing is created without code, ico or sort, so only Drawing's values are checked field
        // by field below.
        var singing = await (await client.PostAsJsonAsync(url, new { channelId, title = $"Singing {tag}" })).Content.ReadFromJsonAsync<SpecialitiesDto>();
        var read = await client.GetFromJsonAsync<SpecialitiesDto>($"{url}/{drawing.Id}");
        Assert.Equal(("D", drawing.Title, "d.png", 2, channelId), (read.Code, read.Title, read.ICO, read.Sort, read.ChannelId));

        // Title desc puts "Singing <tag>" before "Drawing <tag>", as S comes after D;
        // maxResultCount=1000 asks for enough rows that both of this test's rows land on the one
        // page.
        var sorted = await client.GetFromJsonAsync<PagedResultDto<SpecialitiesDto>>($"{url}?sorting=Title desc&maxResultCount=1000");
        Assert.Equal(new[] { singing.Id, drawing.Id }, sorted.Items.Where(x => x.Title.EndsWith(tag)).Select(x => x.Id));

        // The body leaves channelId out, and the answer must still show the one given at creation.
        var updated = await (await client.PutAsJsonAsync($"{url}/{singing.Id}", new { title = "Singing 2", status = true })).Content.ReadFromJsonAsync<SpecialitiesDto>();
        Assert.Equal(("Singing 2", true, channelId), (updated.Title, updated.Status, updated.ChannelId));

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"{url}/{singing.Id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{url}/{singing.Id}")).StatusCode);
    }

    [Fact]
    public async Task Specialities_admin_creates_updates_reads_and_pages_by_channel_status_and_keyword()
    {
        const string url = "api/app/specialities-admin";
        // No user is set: these admin routes are called with no Authorization header.
        var client = host.Client();
        var channelId = Guid.NewGuid();
        var dance = await (await client.PostAsJsonAsync(url, new { channelId, code = "DA", title = "Dance", status = true })).Content.ReadFromJsonAsync<SpecialitiesCreateResponseDto>();
        var chess = await (await client.PostAsJsonAsync(url, new { channelId, code = "CH", title = "Chess", status = false })).Content.ReadFromJsonAsync<SpecialitiesCreateResponseDto>();
        // A third row in another channel, also active and titled with Dance, must be kept out of
        // every page below by the channelId filter.
        await client.PostAsJsonAsync(url, new { channelId = Guid.NewGuid(), title = "Dance elsewhere", status = true });

        // channelId is not sent, yet the answer must keep the original one.
        var updated = await (await client.PutAsJsonAsync($"{url}/{chess.Id}", new { code = "CH2", title = "Chess club", thumb = "c.png" })).Content.ReadFromJsonAsync<SpecialitiesUpdateResponseDto>();
        Assert.Equal(("CH2", "Chess club", "c.png", channelId), (updated.Code, updated.Title, updated.Thumb, updated.ChannelId));
        Assert.Equal("Chess club", (await client.GetFromJsonAsync<SpecialitiesDto>($"{url}/{chess.Id}")).Title);

        async Task<PagedResultDto<SpecialitiesPageResponseDto>> PageAsync(string query) =>
            await client.GetFromJsonAsync<PagedResultDto<SpecialitiesPageResponseDto>>($"{url}/page?channelId={channelId}&{query}");
        // Two, not three: the row in the other channel is not counted.
        Assert.Equal(2, (await PageAsync("")).TotalCount);
        // Only Dance was created with status true in this channel.
        Assert.Equal(dance.Id, Assert.Single((await PageAsync("status=true")).Items).Id);
        // "club" occurs only in the updated title "Chess club", so the keyword search sees the
        // update.
        Assert.Equal(chess.Id, Assert.Single((await PageAsync("keyword=club")).Items).Id);
        // Page 2 of size 1 over two rows holds one item, which shows pageIndex counts from 1;
        // counted from 0 it would be empty.
        Assert.Single((await PageAsync("pageIndex=2&pageSize=1")).Items);

        var unknown = Guid.NewGuid();
        // An id that was never created answers 404 both to a read and to an update.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{url}/{unknown}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.PutAsJsonAsync($"{url}/{unknown}", new { title = "x" })).StatusCode);
    }

    [Fact]
    public async Task Personage_articles_public_pages_linked_articles_with_categories_and_tags()
    {
        Guid personageId = Guid.NewGuid(), auditorId = Guid.NewGuid();
        var poem = new Articles { Title = "Poem", Name = "poem", Intro = "Short verses", Content = "Roses" };
        var essay = new Articles { Title = "Essay", Name = "essay", Intro = "Long prose", Content = "Words" };
        var other = new Articles { Title = "Other", Name = "other", Intro = "Prose", Content = "Elsewhere" };
        var news = new Categories { Title = "News" };
        // A DI scope stands in for a request, so these repositories share one DbContext that is
        // disposed when the scope ends.
        using (var scope = host.Factory.Services.CreateScope())
        {
            var services = scope.ServiceProvider;
            await services.GetRequiredService<IArticlesRepository>().InsertManyAsync(new[] { poem, essay, other });
            await services.GetRequiredService<ICategoriesRepository>().InsertAsync(news);
            await services.GetRequiredService<IArticleCategoriesRepository>().InsertAsync(new ArticleCategories { ArticleId = poem.Id, CategoryId = news.Id });
            // A tag id is read as an article row, as the service joins it.
            await services.GetRequiredService<IArticleTagsRepository>().InsertAsync(new ArticleTags { ArticleId = poem.Id, TagId = essay.Id });
            // Poem is linked to the person with every flag set, Type 1 and the auditor; essay with
            // Type 2 and no flags; other only to two other people.
            await services.GetRequiredService<IPersonageArticlesRepository>().InsertManyAsync(new[]
            {
                new PersonageArticles { PersonageId = personageId, ArticleId = poem.Id, Status = true, Audit = true, Top = true, Type = 1, AuditUserId = auditorId },
                new PersonageArticles { PersonageId = personageId, ArticleId = essay.Id, Type = 2 },
                new PersonageArticles { PersonageId = Guid.NewGuid(), ArticleId = other.Id, Status = true, Type = 2 },
                new PersonageArticles { PersonageId = Guid.NewGuid(), ArticleId = other.Id, Type = 2 },
            });
        }

        var client = host.Client();
        async Task<PagedResultDto<PersonageArticlesPageResponseDto>> PageAsync(string query) =>
            await client.GetFromJsonAsync<PagedResultDto<PersonageArticlesPageResponseDto>>($"api/app/personage-articles-public/page?personageId={personageId}&{query}");
        // With no filter but the person, only poem and essay count, not other; they are compared
        // as sets since order is not asserted.
        var all = await PageAsync("");
        Assert.Equal(2, all.TotalCount);
        Assert.Equal(new HashSet<Guid> { essay.Id, poem.Id }, all.Items.Select(x => x.Id).ToHashSet());

        // The five filters together select only poem's link row.
        var shown = Assert.Single((await PageAsync("status=true&audit=true&top=true&type=1&auditUserId=" + auditorId)).Items);
        Assert.Equal(("Poem", "Short verses"), (shown.Title, shown.Intro));
        var category = Assert.Single(shown.Categories);
        Assert.Equal((news.Id, "News"), (category.Id, category.Title));
        // The tag's Name is the essay article's Name, "essay".
        var tag = Assert.Single(shown.Tags);
        Assert.Equal((essay.Id, "essay"), (tag.Id, tag.Name));
        // type=2 selects essay, which has no category link, so Categories must be an empty list;
        // Assert.Empty would throw on null.
        Assert.Empty(Assert.Single((await PageAsync("type=2")).Items).Categories);

        // "prose" is in essay's intro; other's intro has Prose too, but other is not linked to
        // this person.
        Assert.Equal(essay.Id, Assert.Single((await PageAsync("keyword=prose")).Items).Id);
        // "Roses" appears only in poem's Content, so the keyword search covers the body as well.
        Assert.Equal(poem.Id, Assert.Single((await PageAsync("keyword=Roses")).Items).Id);
        var secondPage = await PageAsync("pageIndex=2&pageSize=1");
        Assert.Equal(2, secondPage.TotalCount);
        Assert.Single(secondPage.Items);

        // With no person given, an article linked to two people is listed and counted once.
        var everyone = await client.GetFromJsonAsync<PagedResultDto<PersonageArticlesPageResponseDto>>("api/app/personage-articles-public/page?keyword=Elsewhere");
        Assert.Equal((1, other.Id), (everyone.TotalCount, Assert.Single(everyone.Items).Id));
    }
}
