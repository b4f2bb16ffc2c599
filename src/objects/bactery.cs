using System;

namespace lifeisfree
{
    public class MetadataAttribute : Attribute
    {
        public MetadataAttribute()
        {
        }
    }
}
