/*
 * Configures one EF Core model for every table the program uses. Entities with an Id take it as
 * their key by convention. The link tables have no Id, so each is given a key here: its two ids
 * together, or the person id alone for the info row.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.CMS.Article;
using QuaviNia.XTime.Personage.Article;
using QuaviNia.XTime.Personage.Person;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Personage.Host.EntityFrameworkCore;

/// <summary>
/// The module's entities, and the CMS and Site entities that its queries join.
/// </summary>
public class PersonageDbContext : DbContext
{
    public PersonageDbContext(DbContextOptions<PersonageDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Personages>();
        modelBuilder.Entity<Specialities>();
        // A person can have at most one info row, because the key is the person id alone.
        modelBuilder.Entity<PersonageInfos>().HasKey(x => x.PersonageId);
        // With a composite key, the same pair cannot be stored twice, so adding a second (person,
        // category) row with those ids fails.
        modelBuilder.Entity<PersonageCategories>().HasKey(x => new { x.PersonageId, x.CategoryId });
        modelBuilder.Entity<PersonageSpecialities>().HasKey(x => new { x.PersonageId, x.SpecialityId });
        modelBuilder.Entity<PersonageTopDetails>().HasKey(x => new { x.PersonageId, x.CategoryId });
        modelBuilder.Entity<PersonageArticles>().HasKey(x => new { x.PersonageId, x.ArticleId });
        modelBuilder.Entity<PersonageTopArticles>().HasKey(x => new { x.PersonageId, x.ArticleId });

        modelBuilder.Entity<Articles>();
        modelBuilder.Entity<ArticleCategories>().HasKey(x => new { x.ArticleId, x.CategoryId });
        modelBuilder.Entity<ArticleTags>().HasKey(x => new { x.ArticleId, x.TagId });
        modelBuilder.Entity<Categories>();
    }
}
