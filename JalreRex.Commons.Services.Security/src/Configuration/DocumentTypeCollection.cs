/*
 * Keeps document types keyed by Name, so adding a second type with the same name throws.
 */
using System.Collections.ObjectModel;
namespace JalreRex.Commons.Services.Security.Configuration {
    class DocumentTypeCollection : KeyedCollection<string, DocumentType> {
        protected override string GetKeyForItem(DocumentType item) {
            return item.Name;
        }
    }
}
