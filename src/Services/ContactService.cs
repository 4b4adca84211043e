/*
 * Public entry point for contact data that forwards calls to a ContactRepository owned by each
 * instance. Insert, Delete, Update and GetEntity pass straight through. Every count and list call
 * first runs its filter and ordering text through SecUtility.CheckParameter by reference and, if
 * that throws, returns 0 or an empty list without querying. Overloads without a filter supply an
 * empty string.
 */
using System.Collections.Generic;

using Ralrotix.System.Repositories;
using Ralrotix.System.Entities;

namespace Ralrotix.System.Services
{
	/// <summary>
	/// 数据访问类:ContactService
	/// </summary>
	public class ContactService
	{
        private readonly ContactRepository _repository = new ContactRepository();

        #region 构造函数
		public ContactService()
		{}
		#endregion

        public int Insert(ContactEntity entity)
        {
            return _repository.Insert(entity);
        }


        public bool Delete(params int[] ContactIDs)
        {
            return _repository.Delete(ContactIDs);
        }

        public bool Update(ContactEntity entity)
        {
            return _repository.Update(entity);
        }

        public ContactEntity GetEntity(int ContactID)
        {
            return _repository.GetEntity(ContactID);
        }

        public int GetListCount()
        {
            return this.GetListCount(string.Empty);
        }

        public int GetListCount(string strWhere)
        {
            try
            {
                // CheckParameter takes strWhere by ref, so the repository receives the value as it
                // stands after the check. Any exception is swallowed and reported as a count of 0,
                // which looks the same as finding no matching rows.
                Ralrotix.Utility.Text.SecUtility.CheckParameter(ref strWhere, false, false, false, true, 255, "strWhere");
            }
            catch
            {
                return 0;
            }
            return _repository.GetListCount(strWhere);
        }

        public IList<ContactEntity> GetList()
        {
            return this.GetList(string.Empty);
        }

        public IList<ContactEntity> GetList(string strWhere)
        {
            try
            {
                // On a failed check the caller gets a new empty list, the same result as a query
                // that matched nothing.
                Ralrotix.Utility.Text.SecUtility.CheckParameter(ref strWhere, false, false, false, true, 255, "strWhere");
            }
            catch
            {
                return new List<ContactEntity>();
            }
            return _repository.GetList(strWhere);
        }

        public IList<ContactEntity> GetList(int Top, string strWhere, string fieldOrder)
        {
            try
            {
                Ralrotix.Utility.Text.SecUtility.CheckParameter(ref strWhere, false, false, false, true, 255, "strWhere");
                // fieldOrder is checked with a different last boolean argument from strWhere; both
                // checks must pass before the query runs.
                Ralrotix.Utility.Text.SecUtility.CheckParameter(ref fieldOrder, false, false, false, false, 255, "fieldOrder");
            }
            catch
            {
                return new List<ContactEntity>();
            }
            return _repository.GetList(Top, strWhere, fieldOrder);
        }

        public IList<ContactEntity> GetList(string fieldOrder, int PageIndex, int PageSize)
        {
            // Passes an empty filter, so only the ordering and paging apply.
            return this.GetList(string.Empty, fieldOrder, PageIndex, PageSize);
        }

        public IList<ContactEntity> GetList(string strWhere, string fieldOrder, int PageIndex, int PageSize)
        {
            try
            {
                Ralrotix.Utility.Text.SecUtility.CheckParameter(ref strWhere, false, false, false, true, 255, "strWhere");
                Ralrotix.Utility.Text.SecUtility.CheckParameter(ref fieldOrder, false, false, false, false, 255, "fieldOrder");
            }
            catch
            {
                return new List<ContactEntity>();
            }
            return _repository.GetList(strWhere, fieldOrder, PageIndex, PageSize);
        }
    }
}
