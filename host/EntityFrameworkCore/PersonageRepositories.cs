/*
 * Binds each repository interface of the module to ABP's EF Core repository over the DbContext
 * that the container supplies. The host resolves that DbContext to the one PersonageDbContext of
 * the scope, so all of these repositories read and write through the same context within a
 * request.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Personage.Article;
using QuaviNia.XTime.Personage.Person;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Personage.Host.EntityFrameworkCore;

public class PersonagesRepository(DbContext dbContext) : EfCoreRepository<Personages, Guid>(dbContext), IPersonagesRepository;

/// <summary>
/// Entities without a single Id use the key-less repository base, so rows are found by predicates,
/// not by an id lookup.
/// </summary>
public class PersonageInfosRepository(DbContext dbContext) : EfCoreRepository<PersonageInfos>(dbContext), IPersonageInfosRepository;

public class PersonageCategoriesRepository(DbContext dbContext) : EfCoreRepository<PersonageCategories>(dbContext), IPersonageCategoriesRepository;

public class PersonageSpecialitiesRepository(DbContext dbContext) : EfCoreRepository<PersonageSpecialities>(dbContext), IPersonageSpecialitiesRepository;

public class SpecialitiesRepository(DbContext dbContext) : EfCoreRepository<Specialities, Guid>(dbContext), ISpecialitiesRepository;

public class PersonageTopDetailsRepository(DbContext dbContext) : EfCoreRepository<PersonageTopDetails>(dbContext), IPersonageTopDetailsRepository;

public class PersonageArticlesRepository(DbContext dbContext) : EfCoreRepository<PersonageArticles>(dbContext), IPersonageArticlesRepository;

public class PersonageTopArticlesRepository(DbContext dbContext) : EfCoreRepository<PersonageTopArticles>(dbContext), IPersonageTopArticlesRepository;
