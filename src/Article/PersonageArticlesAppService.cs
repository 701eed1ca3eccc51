/*
 * Application service for personage-article links. It keeps the injected personage-articles
 * repository in a read-only field and defines no operations of its own.
 */
using AutoMapper;
using Volo.Abp.AutoMapper;
using QuaviNia.XTime.CMS.Manager;
using QuaviNia.XTime.Personage.Exceptions;
using Microsoft.AspNetCore.Authorization;

namespace QuaviNia.XTime.Personage.Article
{
    public class PersonageArticlesAppService : PersonageAppService, IPersonageArticlesAppService
    {
        private readonly IPersonageArticlesRepository _personageArticlesRepository;


        public PersonageArticlesAppService(IPersonageArticlesRepository personageArticlesRepository)
        {
            _personageArticlesRepository = personageArticlesRepository;
        }
    
    }
}
