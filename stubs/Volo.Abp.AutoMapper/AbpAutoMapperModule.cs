// Stand-in for Volo.Abp.AutoMapper and Volo.Abp.ObjectMapping (not served here): object mappers handing on to AutoMapper 14.
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);

        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }

    public interface IObjectMapper<TContext> : IObjectMapper
    {
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperOptions
    {
        public List<Assembly> Assemblies { get; } = new();

        // Profiles are not validated here, whatever validate says.
        public void AddMaps<TModule>(bool validate = false)
        {
            Assemblies.Add(typeof(TModule).Assembly);
        }
    }

    public class AutoMapperObjectMapper<TContext> : IObjectMapper<TContext>
    {
        private readonly IMapper _mapper;

        public AutoMapperObjectMapper(IMapper mapper)
        {
            _mapper = mapper;
        }

        /// <summary>
        /// Goes straight to AutoMapper; ABP's default object mapper first uses a registered
        /// IObjectMapper&lt;TSource, TDestination&gt; for the pair when one exists.
        /// </summary>
        public TDestination Map<TSource, TDestination>(TSource source) => _mapper.Map<TSource, TDestination>(source);

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => _mapper.Map(source, destination);
    }

    public class AbpAutoMapperModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            // One mapper with the profiles of every assembly that AddMaps names; without a context it is the default mapper.
            context.Services.AddSingleton<IMapper>(sp =>
                new MapperConfiguration(c => c.AddMaps(sp.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Assemblies)).CreateMapper());
            context.Services.AddSingleton<IObjectMapper, AutoMapperObjectMapper<AbpAutoMapperModule>>();
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
        {
            return services.AddSingleton<IObjectMapper<TContext>, Volo.Abp.AutoMapper.AutoMapperObjectMapper<TContext>>();
        }
    }
}
