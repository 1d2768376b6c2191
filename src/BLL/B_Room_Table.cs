/*
 * Provides generic CRUD for one table whose columns share the names of T's properties, with id as
 * the key. The constructor builds the INSERT and UPDATE text once from T's non-id properties.
 * Values then supplies the arguments in that same order, ending with id. SqlHelper binds those
 * arguments by position as @p0, @p1 and so on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using EvreTix.Common;

namespace EvreTix.BLL
{
    /// <summary>一张表的增删改查，列名与模型 T 的属性名相同，id 为主键</summary>
    public class B_Room_Table<T> where T : new()
    {
        readonly string table, insert, update;
        readonly List<PropertyInfo> fields = new List<PropertyInfo>();

        /// <summary>INSERT 与 UPDATE 语句只拼一次：字段为 @p0……，id 为最后一个参数</summary>
        protected B_Room_Table(string table)
        {
            this.table = table;
            string names = "", values = "", set = "";
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (p.Name == "id") continue;
                string sep = fields.Count > 0 ? "," : "", param = "@p" + fields.Count;
                names += sep + p.Name;
                values += sep + param;
                set += sep + p.Name + "=" + param;
                fields.Add(p);
            }
            insert = "INSERT INTO " + table + " (" + names + ") VALUES (" + values + ")";
            // For M_Room_Class (classname, classnum) this gives INSERT INTO Room_Class
            // (classname,classnum) VALUES (@p0,@p1) and UPDATE Room_Class SET
            // classname=@p0,classnum=@p1 WHERE id=@p2.
            update = "UPDATE " + table + " SET " + set + " WHERE id=@p" + fields.Count;
        }

        public DataTable Select_All()
        {
            return SqlHelper.Query("SELECT * FROM " + table);
        }

        /// <summary>没有这一行时返回空模型</summary>
        public T GetSelect(int id)
        {
            T model = new T();
            // With no matching row the loop never runs and the fresh model is returned. NULL
            // columns are skipped, so those properties keep their initial values. Every property
            // of T must name a result column, or the row lookup throws.
            foreach (DataRow row in SqlHelper.Query("SELECT * FROM " + table + " WHERE id=@p0", id).Rows)
                foreach (PropertyInfo p in typeof(T).GetProperties())
                    if (row[p.Name] != DBNull.Value) p.SetValue(model, Convert.ChangeType(row[p.Name], p.PropertyType));
            return model;
        }

        public void GetInsert(T model)
        {
            SqlHelper.Execute(insert, Values(model));
        }

        /// <summary>按模型的 id 修改</summary>
        public void GetUpdate(T model)
        {
            SqlHelper.Execute(update, Values(model));
        }

        public void DeleteByGroupID(int id)
        {
            SqlHelper.Execute("DELETE FROM " + table + " WHERE id=@p0", id);
        }

        /// <summary>各字段的值，最后是 id</summary>
        object[] Values(T model)
        {
            List<object> values = new List<object>();
            foreach (PropertyInfo p in fields) values.Add(p.GetValue(model));
            values.Add(typeof(T).GetProperty("id").GetValue(model));
            return values.ToArray();
        }
    }
}
