/*
 * Parses delimited text into a table of string rows. The first line gives the field names and each
 * later line is one row, split by '~' and '\n' unless other characters are passed in. Parsing is
 * deferred until a lookup first needs the rows, and the raw text is dropped afterwards. When an id
 * field name is given, rows are also indexed by that field for getRow(id); every other lookup
 * scans the rows in order and matches values by field name. sort reorders rows in place and
 * remembers the last sort of the main list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace veltelix
{
    public class ConfigObject
    {
        public const char newLine = '\n';
        public const char split = '~';

        /// <summary>
        /// Null until the text is parsed; initConfig sets it back to null so that the next access
        /// parses again.
        /// </summary>
        List<string[]> _configList;
        public List<string[]> configList
        {
            get
            {
                if (_configList == null)
                {
                    initContext();
                }

                return _configList;
            }
        }

        /// <summary>
        /// Built only when idFieldName is non-empty; it maps each id value to its row.
        /// </summary>
        Dictionary<string, string[]> configMap = null;
        protected string idFieldName;
        protected string[] fieldNames;
        protected int configRowLen = 0;
        /// <summary>
        /// Holds the field name, direction and type of the last sort of the main list as one
        /// string, for example "levelTrue1", so the same sort is not repeated.
        /// </summary>
        string lastSortInfo;

        char m_split;
        char m_newLine;
        public ConfigObject() { }

        string context;

        /// <summary>
        /// Returns null and keeps the old state when the text is null or empty; otherwise it
        /// returns this for chaining.
        /// </summary>
        public ConfigObject initConfig(string context, string idFieldName = null, char split = ConfigObject.split, char newLine = ConfigObject.newLine, string fn = null)
        {
            if (string.IsNullOrEmpty(context))
            {
                return null;
            }
            m_newLine = newLine;
            m_split = split;
            this.context = context;
            this.idFieldName = idFieldName;
            // New text is parsed again on the next read.
            _configList = null;
            configMap = null;
            lastSortInfo = null;

            return this;
        }

        private void initContext()
        {
            // The line break is a single character, so with "\r\n" text each line keeps a trailing
            // '\r', which the Trim calls remove.
            string[] splits = context.Split(new char[] { m_newLine });
            int len = splits.Length;
            if (len < 1)
            {
                return;
            }
            int i = 0;
            // The first line always becomes the header, even when it is empty.
            analyFieldName(splits[i]);
            i++;

            if (this.idFieldName != null && this.idFieldName.Length > 0)
            {
                configMap = new Dictionary<string, string[]>();
            }
            this._configList = new List<string[]>();
            for (; i < len; i++)
            {
                this.analyRow(splits[i]);
            }

            // The text is released here, so parsing happens once for each initConfig.
            context = null;
        }

        protected virtual void analyFieldName(string row)
        {
            this.fieldNames = row.Trim().Split(new char[] { m_split });
            this.configRowLen = this.fieldNames.Length;
        }

        protected virtual void analyRow(string row)
        {
            row = row.Trim();
            // Empty lines are skipped, as is any trimmed row whose length is one less than the
            // field count; for example, with three fields the row "~~" is skipped.
            if (row.Length == 0 || row.Length == configRowLen - 1)
            {//最后一行是换行符号
                return;
            }
            // Rows are not padded or checked, so a row can have fewer or more cells than there are
            // fields.
            string[] ss = row.Split(new char[] { m_split });
            this._configList.Add(ss);

            if (configMap != null)
            {
                string id = getFieldValue(idFieldName, ss);
                if (id != null && id.Length > 0)
                {
                    // Rows with an empty id stay in the list but are left out of the map; a
                    // repeated id makes Dictionary.Add throw.
                    configMap.Add(id, ss);
                }
            }
        }

        public List<string[]> getRows(string fieldName, string fieldValue)
        {
            List<string[]> rs = new List<string[]>();
            // An empty list is returned only when both the name and the value are null or empty.
            // Otherwise rows match by ==, so a null fieldValue matches every row when the field
            // name is unknown, because getFieldValue then gives null.
            if ((fieldName + fieldValue + string.Empty).Length == 0)
            {
                return rs;
            }
            string value;
            var cs = configList;
            for (int i = 0, l = cs.Count; i < l; i++)
            {
                string[] row = cs[i];
                value = getFieldValue(fieldName, row);
                if (value == fieldValue)
                {
                    rs.Add(row);
                }
            }
            return rs;
        }

        public string[] getRow(string id)
        {
            if ((id + string.Empty).Length == 0)
            {
                return null;
            }
            // getRow(id) reads the map directly, so it has to trigger parsing itself.
            if (_configList == null)
            {
                initContext();
            }

            // Returns null when no id field was configured or when the id is absent.
            return configMap != null && configMap.ContainsKey(id) ? configMap[id] : null;
        }

        /// <summary>
        /// Returns the first matching row; pass cs to search a subset, such as a result of getRows.
        /// </summary>
        public string[] getRow(string fieldName, string fieldValue, List<string[]> cs = null)
        {
            if ((fieldName + fieldValue + string.Empty).Length == 0)
            {
                return null;
            }
            if (cs == null)
            {
                cs = configList;
            }
            string value;
            for (int i = 0, l = cs.Count; i < l; i++)
            {
                string[] row = cs[i];
                value = getFieldValue(fieldName, row);
                if (value == fieldValue)
                {
                    return row;
                }
            }
            return null;
        }

        /**
         * search max Range
         * and min Range Value
         */
        public string[] getRowBetween(string minFieldName, string maxFieldName, int value)
        {
            if (string.IsNullOrEmpty(minFieldName) || string.IsNullOrEmpty(maxFieldName))
            {
                return null;
            }
            int j, k;
            var cs = configList;
            for (int i = 0, l = cs.Count; i < l; i++)
            {
                string[] row = cs[i];
                j = k = 0;
                // A cell that is missing or not an integer counts as 0. Both bounds are inclusive
                // and the first match wins; for example, value 10 matches a row with min 5 and max
                // 10.
                int.TryParse(getFieldValue(minFieldName, row), out j);
                int.TryParse(getFieldValue(maxFieldName, row), out k);
                if (value >= j && value <= k)
                {
                    return row;
                }
            }
            return null;
        }

        public string getFieldValue(string fieldName, string id)
        {
            return getFieldValue(fieldName, getRow(id));
        }

        public string getFieldValue(string fieldName, string key, string value, List<string[]> ls = null)
        {
            var row = getRow(key, value, ls);
            return getFieldValue(fieldName, row);
        }

        /**
         * mutil key value
         */
        public string getFieldValue(string fieldName, Dictionary<string, string> kvs, List<string[]> cs = null)
        {
            if (cs == null)
            {
                cs = configList;
            }

            // Keys and values are copied in the same enumeration order, so keys[j] pairs with
            // values[j].
            var keys = new List<string>(kvs.Keys);
            var values = new List<string>(kvs.Values);
            int keyLen = keys.Count;
            for (int i = 0, l = cs.Count; i < l; i++)
            {
                string[] row = cs[i];
                int j = 0;
                for (; j < keyLen; j++)
                {
                    if (!values[j].Equals(getFieldValue(keys[j], row)))
                    {
                        break;
                    }
                }
                // A row matches only when every pair agreed; with an empty dictionary the first
                // row matches.
                if (j == keyLen)
                {
                    return getFieldValue(fieldName, row);
                }
            }
            return null;
        }

        public string getFieldValue(string fieldName, string[] row)
        {
            string str = null;
            if (row != null)
            {
                int index = this.getFieldIndex(fieldName);
                // An unknown or empty field name gives null.
                if (index != -1 && (fieldName + string.Empty).Length > 0)
                {
                    str = row[index];
                }
            }
            return str;
        }

        private int getFieldIndex(string fieldName)
        {
            for (int i = 0; i < this.configRowLen; i++)
            {
                // With duplicate header names, the first one wins.
                if (this.fieldNames[i] == fieldName)
                {
                    return i;
                }
            }
            return -1;
        }

        /**
         * @desc 根据某个字段排序
         * 例如chongzhi.xml中的_id字段排序
         * @param fieldName 字段名
         * true 降序 false 升序
         * type 1 数字排序 2 字符串排序
         */
        public bool sort(string fieldName, bool down = true, int type = 1, List<string[]> ls = null)
        {
            // Rows are sorted in place, so the order of the main list changes for all later
            // lookups; configMap still points at the same row arrays.
            ls = ls ?? configList;

            if (ls == _configList)
            {
                // Only the main list uses the cache; a list passed in is always sorted.
                if (lastSortInfo == fieldName + down + type)
                {
                    return true;
                }
                lastSortInfo = fieldName + down + type;
            }

            int index = this.getFieldIndex(fieldName);
            if (index == -1)
            {
                // The cache was already set to this failed request, so it is cleared.
                lastSortInfo = null;
                return false;
            }

            ls.Sort((string[] x, string[] y) =>
            {
                if (type == 1)
                {
                    float xx = 0;
                    float yy = 0;
                    // Cells that cannot be parsed sort as 0.
                    float.TryParse(x[index], out xx);
                    float.TryParse(y[index], out yy);
                    if (xx > yy)
                    {
                        return 1;
                    }
                    else if (yy > xx)
                    {
                        return -1;
                    }
                    return 0;
                }
                else
                {
                    // Any type other than 1 compares the cell text with string.CompareTo.
                    return x[index].CompareTo(y[index]);
                }
            });

            if (down)
            {
                // Descending order is the ascending result reversed.
                ls.Reverse();
            }

            return true;
        }

        public List<string[]> GetRange(int index, int count)
        {
            if (count < 0)
            {
                return new List<string[]>();
            }
            
            if (index < 0)
            {
                index = 0;
            }

            int max = configList.Count;
            if (index + count > max)
            {
                // Example: with 10 rows, index 8 and count 5 become count 2, giving rows 8 and 9.
                count = max - index;
            }

            return configList.GetRange(index, count);
        }

        public int Count()
        {
            return configList.Count;
        }

        public string[] frist()
        {
            return configList.Count > 0 ? configList[0] : null;
        }

        public string[] last()
        {
            return configList.Count > 0 ? configList[configList.Count - 1] : null;
        }

        public string toString(string[] ss)
        {
            if (ss != null)
            {
                StringBuilder s = new StringBuilder("[");
                for (int i = 0; i < configRowLen; i++)
                {
                    // Gives output such as "[id=1,name=sword]"; each row needs at least as many
                    // cells as there are fields.
                    s.Append((i == 0 ? string.Empty : ",") + fieldNames[i] + "=" + ss[i]);
                }
                s.Append("]");
                return s.ToString();
            }
            return "null";
        }

        public string toString(List<string[]> ls)
        {
            if (ls != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("List<string[]>=");
                ls.ForEach((ss) =>
                {
                    sb.Append("\t" + toString(ss) + "\n");
                });
                return sb.ToString();
            }
            return "null";
        }

    }
}
