/*
 * Walks through the data layer from a console program. It inserts two contacts through
 * ContactService, then reads, edits, counts and lists them, and finally deletes both by ID. After
 * that it writes the site information with InformationService and reads it twice through
 * InformationCache. The IDs returned by the two inserts drive every later contact query, and each
 * result is printed in call order.
 */
using System;
using System.Collections.Generic;

using Ralrotix.System.Caches;
using Ralrotix.System.Entities;
using Ralrotix.System.Services;

namespace Ralrotix.Example
{
    /// <summary>
    /// 示例: 网站调用数据层的方式
    /// </summary>
    class Program
    {
        static void Main()
        {
            ContactService contactService = new ContactService();
            // The first contact is dated one minute before the second, so ordering by CreatedTime
            // DESC puts the second one first.
            int first = contactService.Insert(new ContactEntity() { RealName = "张三", Email = "zhangsan@example.com", Content = "你好", CreatedTime = DateTime.Now.AddMinutes(-1) });
            int second = contactService.Insert(new ContactEntity() { RealName = "李四", Email = "lisi@example.com", Content = "请回电", CreatedTime = DateTime.Now });
            Console.WriteLine("Insert: {0}, {1}", first, second);

            ContactEntity entity = contactService.GetEntity(first);
            Console.WriteLine("GetEntity({0}): {1} <{2}> {3}", first, entity.RealName, entity.Email, entity.Content);
            entity.Content = "你好, 已改";
            // C# evaluates arguments left to right, so Update runs before GetEntity re-reads the
            // row, and the printed content is the edited text.
            Console.WriteLine("Update: {0}, now: {1}", contactService.Update(entity), contactService.GetEntity(first).Content);

            // The IN clause limits counts and lists to the two rows just inserted, e.g. "ContactID
            // IN (7,8)" for IDs 7 and 8.
            string strWhere = string.Format("ContactID IN ({0},{1})", first, second);
            Console.WriteLine("GetListCount: {0}, where {1}: {2}", contactService.GetListCount(), strWhere, contactService.GetListCount(strWhere));
            Print("GetList where " + strWhere, contactService.GetList(strWhere));
            Print("GetList top 1 by CreatedTime DESC", contactService.GetList(1, strWhere, "CreatedTime DESC"));
            Print("GetList page 2 of size 1", contactService.GetList(strWhere, string.Empty, 2, 1));
            // The tests expect a where clause containing ';' to give a count of 0 rather than
            // running the statement after it.
            Console.WriteLine("GetListCount with ';' in the where clause: {0}", contactService.GetListCount("1 = 1; DROP TABLE contact_contact"));

            // Delete runs before the count in the same argument list, so the printed count is
            // taken after both rows are gone.
            Console.WriteLine("Delete: {0}, GetListCount where {1}: {2}", contactService.Delete(first, second), strWhere, contactService.GetListCount(strWhere));

            InformationService informationService = new InformationService();
            InformationEntity information = new InformationEntity() { Title = "示例网站", Keywords = "示例", Description = "数据层示例", CopyRight = "示例版权", CompanyAddress = "北京", isOpen = true };
            if (informationService.GetEntity() == null)
            {
                Console.WriteLine("Information Insert: {0}", informationService.Insert(information));
            }
            else
            {
                Console.WriteLine("Information Update: {0}", informationService.Update(information));
            }
            information.Title = "示例网站 (已改)";
            Console.WriteLine("Information Update: {0}", informationService.Update(information));
            Print("InformationService.GetEntity", informationService.GetEntity());

            InformationCache informationCache = new InformationCache();
            // Both reads go through one cache object, and the tests expect the second read to
            // return the value from the first load even after the row changes.
            Print("InformationCache.GetEntity (loads)", informationCache.GetEntity());
            Print("InformationCache.GetEntity (cached)", informationCache.GetEntity());
        }

        static void Print(string title, IList<ContactEntity> list)
        {
            Console.WriteLine("{0}: {1} row(s)", title, list.Count);
            foreach (ContactEntity entity in list)
            {
                Console.WriteLine("  {0} {1} {2:yyyy-MM-dd HH:mm:ss} {3}", entity.ContactID, entity.RealName, entity.CreatedTime, entity.Content);
            }
        }

        static void Print(string title, InformationEntity entity)
        {
            Console.WriteLine("{0}: {1} | {2} | {3} | {4} | {5} | isOpen={6}", title, entity.Title, entity.Keywords, entity.Description, entity.CopyRight, entity.CompanyAddress, entity.isOpen);
        }
    }
}
