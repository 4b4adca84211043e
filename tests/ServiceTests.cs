/*
 * Runs ContactService, InformationService and InformationCache against the real MySQL database.
 * xUnit creates a new class instance per test, so the constructor runs before every test; it
 * empties both tables and the "Information" cache entry, and each test then sees only the rows it
 * adds. Add inserts a contact at a fixed time on the given day. Names turns a list into its names
 * in order, so assertions check both content and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Ralrotix.System.Caches;
using Ralrotix.System.Entities;
using Ralrotix.System.Services;
using Ralrotix.Utility;

using Xunit;

// The tests share one database: one after another, each from empty tables.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ralrotix.System.Tests
{
    public class ServiceTests
    {
        private readonly ContactService contactService = new ContactService();
        private readonly InformationService informationService = new InformationService();

        public ServiceTests()
        {
            MySQLPlus.ExecuteNonQuery(new StringBuilder("DELETE FROM contact_contact; DELETE FROM system_information;"));
            // Storing null makes the "Information" key read as empty through getCache, which
            // answers null for a stored null just as for a missing key.
            CacheHelper.InsertCache("Information", null);
        }

        /// <summary>
        /// day is the day of the month, so a value outside 1 to 31 makes the DateTime constructor
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        private int Add(string realName, int day)
        {
            return contactService.Insert(new ContactEntity()
            {
                RealName = realName,
                Email = realName + "@example.com",
                Content = "留言 " + realName,
                CreatedTime = new DateTime(2026, 12, day, 8, 30, 0)
            });
        }

        private static string[] Names(IList<ContactEntity> list)
        {
            return list.Select(c => c.RealName).ToArray();
        }

        [Fact]
        public void InsertReturnsNewContactID()
        {
            int first = Add("张三", 1);
            int second = Add("李四", 2);

            Assert.True(first > 0);
            Assert.True(second > first);
            Assert.Equal("李四", contactService.GetEntity(second).RealName);
        }

        [Fact]
        public void GetEntityReadsOneBackOrNull()
        {
            int id = Add("张三", 1);

            ContactEntity entity = contactService.GetEntity(id);
            Assert.Equal(id, entity.ContactID);
            Assert.Equal("张三@example.com", entity.Email);
            Assert.Equal("留言 张三", entity.Content);
            Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), entity.CreatedTime);
            // No row with the next ID exists yet, so GetEntity is expected to return null for an
            // ID that is not in the table.
            Assert.Null(contactService.GetEntity(id + 1));
        }

        [Fact]
        public void UpdateEditsOne()
        {
            int id = Add("张三", 1);
            int other = Add("李四", 2);
            ContactEntity entity = contactService.GetEntity(id);
            entity.Content = "改过";
            entity.CreatedTime = new DateTime(2026, 12, 5, 9, 0, 0);

            Assert.True(contactService.Update(entity));
            Assert.Equal("改过", contactService.GetEntity(id).Content);
            Assert.Equal(new DateTime(2026, 12, 5, 9, 0, 0), contactService.GetEntity(id).CreatedTime);
            // The other row keeps its content, which shows Update is expected to change only the
            // row with the entity's ContactID.
            Assert.Equal("留言 李四", contactService.GetEntity(other).Content);
        }

        [Fact]
        public void DeleteRemovesOneOrSeveral()
        {
            int a = Add("a", 1);
            int b = Add("b", 2);
            int c = Add("c", 3);

            Assert.True(contactService.Delete(a));
            Assert.Null(contactService.GetEntity(a));
            Assert.True(contactService.Delete(b, c));
            Assert.Equal(0, contactService.GetListCount());
            // Deleting an ID that is already gone is expected to return false.
            Assert.False(contactService.Delete(a));
        }

        [Fact]
        public void GetListCountCountsAllOrWhere()
        {
            Add("a", 1);
            Add("b", 2);
            Add("c", 3);

            Assert.Equal(3, contactService.GetListCount());
            // Only the rows dated on days 2 and 3 meet the condition, giving 2 of 3.
            Assert.Equal(2, contactService.GetListCount(" CreatedTime >= '2026-12-02' "));
        }

        [Fact]
        public void GetListListsAllWhereTopAndPage()
        {
            // The rows are inserted out of date order, so ID order a, c, b differs from date order
            // a, b, c, and the assertions show which order a call sorts by.
            Add("a", 1);
            Add("c", 3);
            Add("b", 2);

            Assert.Equal(3, contactService.GetList().Count);
            Assert.Equal(new[] { "b" }, Names(contactService.GetList("RealName = 'b'")));
            Assert.Equal(new[] { "a", "b" }, Names(contactService.GetList(2, string.Empty, "CreatedTime ASC")));
            // Without an order argument the expected order is newest first: c, b, a. Page 1 of
            // size 3 holds all three, and page 2 of size 1 holds only b.
            Assert.Equal(new[] { "c", "b", "a" }, Names(contactService.GetList(string.Empty, 1, 3)));
            Assert.Equal(new[] { "b" }, Names(contactService.GetList(string.Empty, 2, 1)));
            // Excluding a leaves b and c in ascending date order, so page 2 of size 1 is c.
            Assert.Equal(new[] { "c" }, Names(contactService.GetList("RealName <> 'a'", "CreatedTime ASC", 2, 1)));
        }

        [Fact]
        public void BadWhereClauseGivesZeroAndEmptyList()
        {
            Add("a", 1);
            // 13 + 250 + 10 = 273 characters, and trimming removes nothing because the text starts
            // and ends with non-space characters.
            string tooLong = "ContactID > 0" + new string(' ', 250) + " AND 1 = 1";
            // Contains ';', one of the markers CheckParameter rejects when checkForSqlInjection is
            // set.
            string statementEnd = "1 = 1; DELETE FROM contact_contact";

            Assert.Equal(0, contactService.GetListCount(tooLong));
            Assert.Empty(contactService.GetList(tooLong));
            Assert.Equal(0, contactService.GetListCount(statementEnd));
            Assert.Empty(contactService.GetList(statementEnd));
            Assert.Empty(contactService.GetList(1, statementEnd, string.Empty));
            Assert.Empty(contactService.GetList(statementEnd, string.Empty, 1, 1));
            // The count is still 1: the DELETE after ';' never ran, and the rejected clauses gave
            // 0 or an empty list rather than an exception.
            Assert.Equal(1, contactService.GetListCount());
        }

        [Fact]
        public void InformationServiceKeepsTheSiteInformation()
        {
            Assert.Null(informationService.GetEntity());
            Assert.Equal(1, informationService.Insert(new InformationEntity()
            {
                Title = "网站",
                Keywords = "k",
                Description = "d",
                CopyRight = "c",
                CompanyAddress = "北京",
                isOpen = true
            }));
            InformationEntity entity = informationService.GetEntity();
            Assert.True(entity.isOpen);
            Assert.Equal("北京", entity.CompanyAddress);

            entity.Title = "新网站";
            entity.isOpen = false;
            Assert.True(informationService.Update(entity));
            Assert.Equal("新网站", informationService.GetEntity().Title);
            Assert.False(informationService.GetEntity().isOpen);
        }

        [Fact]
        public void InformationCacheLoadsOnceThenAnswersFromCache()
        {
            informationService.Insert(new InformationEntity() { Title = "旧", isOpen = true });
            InformationCache cache = new InformationCache();

            Assert.Equal("旧", cache.GetEntity().Title);
            InformationEntity entity = informationService.GetEntity();
            entity.Title = "新";
            informationService.Update(entity);
            // The cache was created after the constructor's reset, and its second read still
            // returns the title from its first load, although the row now holds the new title.
            Assert.Equal("旧", cache.GetEntity().Title);
        }
    }
}
