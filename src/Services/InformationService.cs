/*
 * Forwards inserts, updates and reads of the site information record to an InformationRepository
 * it owns, adding no checks of its own; InformationCache holds one static instance and loads the
 * record through GetEntity.
 */
using Ralrotix.System.Repositories;
using Ralrotix.System.Entities;

namespace Ralrotix.System.Services
{
	/// <summary>
	/// 数据访问类:InformationService
	/// </summary>
	public class InformationService
	{
        private readonly InformationRepository _repository = new InformationRepository();

        #region 构造函数
		public InformationService()
		{}
		#endregion

        public int Insert(InformationEntity entity)
        {
            return _repository.Insert(entity);
        }

        public bool Update(InformationEntity entity)
        {
            return _repository.Update(entity);
        }

        public InformationEntity GetEntity()
        {
            return _repository.GetEntity();
        }
    }
}
