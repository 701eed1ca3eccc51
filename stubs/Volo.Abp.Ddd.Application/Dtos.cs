// Stand-in for Volo.Abp.Ddd.Application.Contracts (not served here): paging DTOs and PageBy(request).
using Volo.Abp.Application.Dtos;

namespace Volo.Abp.Application.Dtos
{
    public interface IPagedResultRequest
    {
        int SkipCount { get; set; }

        int MaxResultCount { get; set; }
    }

    public interface ISortedResultRequest
    {
        string Sorting { get; set; }
    }

    public class PagedAndSortedResultRequestDto : IPagedResultRequest, ISortedResultRequest
    {
        public int SkipCount { get; set; }

        /// <summary>
        /// No range check here; ABP's paged request rejects a MaxResultCount below 1 or above its
        /// default cap of 1000.
        /// </summary>
        public int MaxResultCount { get; set; } = 10;

        public string Sorting { get; set; }
    }

    public class PagedResultDto<T>
    {
        public PagedResultDto()
        {
        }

        public PagedResultDto(long totalCount, IReadOnlyList<T> items)
        {
            TotalCount = totalCount;
            Items = items;
        }

        public long TotalCount { get; set; }

        public IReadOnlyList<T> Items { get; set; }
    }
}

namespace System.Linq
{
    public static class AbpPagingExtensions
    {
        public static IQueryable<T> PageBy<T>(this IQueryable<T> query, IPagedResultRequest request)
        {
            return query.PageBy(request.SkipCount, request.MaxResultCount);
        }
    }
}
