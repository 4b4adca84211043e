/*
 * Serves the site information record through CacheHelper.get with three delegates: one reads the
 * "Information" cache entry and reports whether it was present, one loads the record from
 * InformationService, and one stores a record under that key.
 */
using Ralrotix.System.Entities;
using Ralrotix.System.Services;

using Ralrotix.Utility;

namespace Ralrotix.System.Caches
{
    public class InformationCache
    {
        private static InformationService informationService = new InformationService();

        public InformationEntity GetEntity()
        {
            string cacheKey = "Information";

            return CacheHelper.get<InformationEntity>(delegate(out InformationEntity data)
            {
                object cache = CacheHelper.getCache(cacheKey);

                data = cache != null ? (InformationEntity)cache : null;

                return cache != null;
            }

            , () => informationService.GetEntity(), delegate(InformationEntity data) { CacheHelper.InsertCache(cacheKey, data); });
        }
    }
}
