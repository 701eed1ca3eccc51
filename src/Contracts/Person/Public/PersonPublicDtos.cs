namespace QuaviNia.XTime.Personage.Person.Public.Dtos
{
    public class PersonagesPageRequestDto : Admin.Dtos.PersonagesPageRequestDto
    {
    }

    /// <summary>
    /// The counts are the real plus the virtual ones.
    /// </summary>
    public class PersonagesPageResponseDto : Admin.Dtos.PersonagesPageResponseDto
    {
    }

    public class PersonagesDto : Person.Dtos.PersonagesDto
    {
        public string Description { get; set; }
    }
}
