using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ComponentModel;

namespace IxreRio.BL
{
    public class CollectionHelper
    {
        private CollectionHelper() { }


        /// <summary>
        /// Creates table based on list of business objects passed.
        /// </summary>
        /// <typeparam name="T">Business Object type</typeparam>
        /// <param name="list">Business object list.</param>
        /// <returns>DataTable with business objects as rows.</returns>
        public static DataTable ConvertTo<T>(IList<T> list)
        {
            DataTable table = CreateTable<T>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            foreach (T item in list)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in properties)
                {
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }


        /// <summary>
        /// Generic method to convert IList of DataRow to IList of T.
        /// </summary>
        /// <typeparam name="T">T Business object to convert </typeparam>
        /// <param name="rows">IList DataRow.</param>
        /// <returns>List of T</returns>
        public static IList<T> ConvertTo<T>(IList<DataRow> rows)
        {
            // A null input gives null rather than an empty list.
            IList<T> list = null;
            if (rows != null)
            {
                list = new List<T>();
                foreach (DataRow row in rows)
                {
                    T item = CreateItem<T>(row);
                    list.Add(item);
                }
            }
            return list;
        }


        public static IList<T> ConvertTo<T>(DataTable table)
        {
            if (table == null)
            {
                return null;
            }
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                rows.Add(row);
            }
            return ConvertTo<T>(rows);
        }


        /// <summary>
        /// Each column must match a writable property of T with a compatible type; otherwise the
        /// lookup or SetValue throws.
        /// </summary>
        public static T CreateItem<T>(DataRow row)
        {
            // A null row gives default(T).
            T obj = default(T);
            if (row != null)
            {
                // Needs T to have a public parameterless constructor.
                obj = Activator.CreateInstance<T>();
                foreach (DataColumn column in row.Table.Columns)
                {
                    PropertyInfo prop = obj.GetType().GetProperty(column.ColumnName);
                    try
                    {
                        // DBNull values are passed to the property as null.
                        object value = row[column.ColumnName];
                        if (value == DBNull.Value)
                        {
                            value = null;
                        }
                        prop.SetValue(obj, value, null);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            return obj;
        }


        /// <summary>
        /// Creates datatable for the supplied business object.
        /// </summary>
        /// <typeparam name="T">Type of business object.</typeparam>
        /// <returns>Datatable object with the structure of T.</returns>
        public static DataTable CreateTable<T>()
        {
            Type entityType = typeof(T);
            DataTable table = new DataTable(entityType.Name);
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(entityType);
            foreach (PropertyDescriptor prop in properties)
            {
                // DataTable does not allow Nullable types, so nullable properties use their underlying type
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            return table;
        }
    }        
}
