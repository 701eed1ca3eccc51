/*
 * Fills specialities. CreateAsync makes a row with only ChannelId set and passes it to
 * UpdateAsync, which overwrites every other field except Id. Nothing is checked or saved.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Personage.Person.Manager
{
    /// <summary>
    /// Builds and changes specialities; storing them is the caller's.
    /// </summary>
    public class SpecialitiesManager : DomainService
    {
        public Task<Specialities> CreateAsync(Guid channelId, string code, string title, string synopsis, string ico, string thumb, int sort, bool status)
        {
            return UpdateAsync(new Specialities { ChannelId = channelId }, code, title, synopsis, ico, thumb, sort, status);
        }

        /// <summary>
        /// A null or zero argument clears the stored value. ChannelId is kept, so the channel is
        /// fixed at creation.
        /// </summary>
        public Task<Specialities> UpdateAsync(Specialities model, string code, string title, string synopsis, string ico, string thumb, int sort, bool status)
        {
            model.Code = code;
            model.Title = title;
            model.Synopsis = synopsis;
            model.ICO = ico;
            model.Thumb = thumb;
            model.Sort = sort;
            model.Status = status;
            return Task.FromResult(model);
        }
    }
}
