/*
 * Holds one product file record: an optional Id, identifier, description, file name in a folder,
 * Base64 data text, update time and a nullable IsDeleted value.
 */
namespace GalreNix.Models
{
    using System;
    using Newtonsoft.Json;

    public class ProductUpdated
    {
        public Nullable<Guid> Id { get; set; }
        public string Identifier { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public Guid FolderMainId { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        public string Base64Data { get; set; }
        public Nullable<int> IsDeleted { get; set; }
     }
}
