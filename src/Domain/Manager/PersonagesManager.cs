/*
 * Fills person profiles from loose arguments. CreateAsync makes a new row with only ChannelId set
 * and hands it to UpdateAsync, so both paths set the same fields in one place. Neither method
 * checks values or saves the row.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Personage.Person.Manager
{
    /// <summary>
    /// Builds and changes person profiles; storing them is the caller's.
    /// </summary>
    public class PersonagesManager : DomainService
    {
        /// <summary>
        /// titleEn and jobTitle come last, so that callers that do not pass them keep their positions.
        /// </summary>
        public Task<Personages> CreateAsync(Guid channelId, string code, string title, string thumb, string image, string phone,
            Guid? provinceId, Guid? cityId, Guid? countyId, string synopsis, bool isTop, bool isHot,
            int virtualViewCount, int virtualFavoriteCount, int virtualShareCount,
            string seoTitle, string SEODescription, string SEOKeywords, int sort, bool status,
            string titleEn = null, string jobTitle = null)
        {
            // ChannelId is set only here, because UpdateAsync never touches it. TenantId and the
            // real counts keep their defaults, and CreationTime takes the time of construction.
            var model = new Personages { ChannelId = channelId };
            // The arguments are reordered here: titleEn and jobTitle move from the end to follow
            // title, matching UpdateAsync.
            return UpdateAsync(model, code, title, titleEn, jobTitle, thumb, image, phone, provinceId, cityId, countyId, synopsis,
                isTop, isHot, virtualViewCount, virtualFavoriteCount, virtualShareCount, seoTitle, SEODescription, SEOKeywords, sort, status);
        }

        /// <summary>
        /// Overwrites every editable field, so a null or zero argument clears the stored value
        /// rather than keeping it. ChannelId, TenantId, the real counts and CreationTime are left
        /// as they are.
        /// </summary>
        public Task<Personages> UpdateAsync(Personages model, string code, string title, string titleEn, string jobTitle,
            string thumb, string image, string phone, Guid? provinceId, Guid? cityId, Guid? countyId, string synopsis,
            bool isTop, bool isHot, int virtualViewCount, int virtualFavoriteCount, int virtualShareCount,
            string seoTitle, string SEODescription, string SEOKeywords, int sort, bool status)
        {
            model.Code = code;
            model.Title = title;
            model.TitleEn = titleEn;
            model.JobTitle = jobTitle;
            model.Thumb = thumb;
            model.Image = image;
            model.Phone = phone;
            model.ProvinceId = provinceId;
            model.CityId = cityId;
            model.CountyId = countyId;
            model.Synopsis = synopsis;
            model.IsTop = isTop;
            model.IsHot = isHot;
            model.VirtualViewCount = virtualViewCount;
            model.VirtualFavoriteCount = virtualFavoriteCount;
            model.VirtualShareCount = virtualShareCount;
            model.SEOTitle = seoTitle;
            model.SEODescription = SEODescription;
            model.SEOKeywords = SEOKeywords;
            model.Sort = sort;
            model.Status = status;
            return Task.FromResult(model);
        }
    }
}
