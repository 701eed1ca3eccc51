/*
 * Creates a speciality for admins: the manager builds the entity from the input fields, the
 * repository stores it, and the stored entity is mapped to a response DTO.
 */
using System.Threading.Tasks;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;
using QuaviNia.XTime.Personage.Person.Manager;
using System;
using Volo.Abp;


namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// Keeps ABP from exposing this service as a remote HTTP endpoint.
    /// </summary>
    [RemoteService(false)]
    public class SpecialitiesAdminService : PersonageAppService, ISpecialitiesAdminAppService
    {
        private readonly ISpecialitiesRepository _specialitiesRepository;
        private readonly SpecialitiesManager _specialitiesManager;
        public SpecialitiesAdminService(ISpecialitiesRepository specialitiesRepository, SpecialitiesManager specialitiesManager)
        {
            _specialitiesRepository = specialitiesRepository;
            _specialitiesManager = specialitiesManager;
        }

        public async Task<SpecialitiesCreateResponseDto> CreateAsync(SpecialitiesCreateDto input)
        {
            // The entity is built by the manager before any insert, so it is not stored if this
            // call throws.
            var model = await _specialitiesManager.CreateAsync(input.ChannelId, input.Code, input.Title, input.Synopsis, input.ICO, input.Thumb, input.Sort, input.Status)
                .ConfigureAwait(false);

            // The response is mapped from the entity that InsertAsync returns, not the one the
            // manager built.
            model = await _specialitiesRepository.InsertAsync(model).ConfigureAwait(false);
            return ObjectMapper.Map<Specialities, SpecialitiesCreateResponseDto>(model);
        }
    }
}
