using System.Collections.Generic;

namespace Melvemex.Shared.General.TransferLayer
{
    /// <summary>
    /// A field value that points at another DTO held in place.
    /// </summary>
    public class SoftDTOReference
    {
        public SoftDTOReference(DTO instance)
        {
            DTOInstance = instance;
        }

        public DTO DTOInstance { get; private set; }
    }

    /// <summary>
    /// A field value that points at several DTOs, in order.
    /// </summary>
    public class DTOReferenceCollection
    {
        private readonly List<SoftDTOReference> references = new List<SoftDTOReference>();

        public int Count
        {
            get { return references.Count; }
        }

        public SoftDTOReference this[int index]
        {
            get { return references[index]; }
        }

        public void Add(SoftDTOReference reference)
        {
            references.Add(reference);
        }
    }

    /// <summary>
    /// DTOs returned together by a query.
    /// </summary>
    public class DTOCollection
    {
        public List<DTO> List { get; } = new List<DTO>();

        public int Count
        {
            get { return List.Count; }
        }

        public DTO this[int index]
        {
            get { return List[index]; }
        }
    }
}
