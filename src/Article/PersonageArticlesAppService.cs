using AutoMapper;
using Volo.Abp.AutoMapper;
using Volo.Abp.BackgroundJobs;
using Volo.Abp.Users;
using QuaviNia.XTime.Common.Services;
using QuaviNia.XTime.CMS.Manager;
using QuaviNia.XTime.Personage.Article.Admin.Converter;
using QuaviNia.XTime.Personage.Article.Admin.Converter.Resolver;
using QuaviNia.XTime.Personage.Article.Admin;
using QuaviNia.XTime.Personage.Article.Admin.Dtos;
using QuaviNia.XTime.Personage.Article.Manager;
using QuaviNia.XTime.Personage.Exceptions;
using Microsoft.AspNetCore.Authorization;

namespace QuaviNia.XTime.Personage.Article
{
    /// <summary>
    /// Service for person-to-article links; it only keeps the repository and declares no operations
    /// here.
    /// </summary>
    public class PersonageArticlesAppService : PersonageAppService, IPersonageArticlesAppService
    {
        private readonly IPersonageArticlesRepository _personageArticlesRepository;


        public PersonageArticlesAppService(IPersonageArticlesRepository personageArticlesRepository)
        {
            _personageArticlesRepository = personageArticlesRepository;
        }
    
    }
}
