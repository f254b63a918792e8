/*
 * Carries customer search criteria as settable properties. Both id lists start empty rather than
 * null, so a caller can add ids without creating the list first.
 */
using System.Collections.Generic;

namespace elmeTia.Customer.Utilities
{
    public class Cl_CustomerFilter
    {
        public int Id { get; set; }
        public int AttributeId { get; set; }
        public int GroupId { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }
        public string NIP { get; set; }
        public bool Disposable { get; set; }
        public List<int> AttributeIds { get; set; } = new List<int>();
        public List<int> CategoryIds { get; set; } = new List<int>();
    }
}
