namespace JalreRex.Commons.Services.Adu.Interfaces
{
    /// <summary>
    /// Interface for User Defined Fields
    /// </summary>
    public interface IAduInfo
    {
        /// <summary>
        /// gets or sets Id number
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// gets or sets Project Identification
        /// </summary>
        string ProjectId { get; set; }

        /// <summary>
        /// gets or sets Entity Name
        /// </summary>
        string Entity { get; set; }

        /// <summary>
        /// gets or sets Entity View
        /// </summary>
        string EntityView { get; set; }

        /// <summary>
        /// gets or sets View Descriptor
        /// </summary>
        string ViewDescriptor { get; set; }

        /// <summary>
        /// gets or sets Field Name
        /// </summary>
        string FieldName { get; set; }

        /// <summary>
        /// gets or sets Display Name
        /// </summary>
        string DisplayName { get; set; }

        /// <summary>
        /// gets or sets Description
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// gets or sets .NET Data type
        /// </summary>
        string DomainDataType { get; set; }

        /// <summary>
        /// gets or sets SqlDataType
        /// </summary>
        string SqlDataType { get; set; }

        /// <summary>
        /// Length is held as a string, not a number, so callers must parse it before using it as a
        /// size.
        /// </summary>
        string Length { get; set; }

        /// <summary>
        /// Free-text remark kept with the field.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// When true, the field's value comes from Formula rather than from stored input.
        /// </summary>
        bool IsCalculated { get; set; }

        /// <summary>
        /// Expression used when IsCalculated is true.
        /// </summary>
        string Formula { get; set; }


    }
}
