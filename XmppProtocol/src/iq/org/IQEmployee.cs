/*
 * Builds the employee directory request and carries its results: EmployeeQuery is a query element
 * whose ver, deptid and scope attributes are set by the caller, and which holds EmployeeItem
 * children that are added one by one or read back as an array. EmployeeQueryIq wraps one
 * EmployeeQuery as its IQ query, creating it and an id in its constructor.
 */
namespace agsXMPP.protocol.iq.org
{
    using agsXMPP.Xml.Dom;
    using System;
    using System.Runtime.CompilerServices;
    using agsXMPP.protocol.client;
    
    /// <summary>
    /// 获取员工列表  
    /// </summary>
    public class EmployeeQuery : IQ
    {
        public EmployeeQuery()
        {
            // Renaming the tag to query lets this IQ subclass act as the payload element nested
            // inside EmployeeQueryIq.
            base.TagName = "query";
            base.Namespace = "http://im.chatvendor.example/namespace/employee";
        }

        /// <summary>
        /// 当前用户的通讯录版本
        /// </summary>
        public string Ver
        {
            get
            {
                return base.GetAttribute("ver");
            }
            set
            {
                base.SetAttribute("ver", value);
            }
        }
        
        /// <summary>
        /// 以部门ID索引下属员工列表, 该ID为<query>标签的属性
        /// </summary>
        public string DeptId
        {
            get
            {
                return base.GetAttribute("deptid");
            }
            set
            {
                base.SetAttribute("deptid", value);
            }
        }

        /// <summary>
        /// 索引范围，表示当前索引页
        /// </summary>
        public string Scope
        {
            get
            {
                return base.GetAttribute("scope");
            }
            set
            {
                base.SetAttribute("scope", value);
            }
        }

        /// <summary>
        /// 添加一个员工子标签
        /// </summary>
        /// <returns></returns>
        public EmployeeItem AddEmployeeItem()
        {
            EmployeeItem employee = new EmployeeItem();
            // The new item is attached before it is returned, so the caller fills it in place.
            this.AddChild(employee);
            return employee;
        }

        /// <summary>
        /// 添加一个员工子标签
        /// </summary>
        public void AddEmployeeItem(EmployeeItem item)
        {
            this.AddChild(item);
        }

        /// <summary>
        /// 获取员工列表
        /// </summary>
        /// <returns></returns>
        public EmployeeItem[] GetEmployeeItems()
        {
            // Matching is by element type, so children parsed as other classes are not counted.
            ElementList elements = base.SelectElements(typeof(EmployeeItem));
            // The array is sized to the match count, so a query with no items yields an empty
            // array, never null.
            EmployeeItem[] items = new EmployeeItem[elements.Count];
            int i = 0;
            foreach (Element e in elements)
            {
                items[i] = (EmployeeItem)e;
                i++;
            }
            return items;
        }
    }

    /// <summary>
    /// 企业通讯录IQ包装类
    /// </summary>
    public class EmployeeQueryIq : IQ
    {
        /// <summary>
        /// 私有类成员，对象列表
        /// </summary>
        private EmployeeQuery m_OrgItems;

        public EmployeeQueryIq()
        {
            // The payload is created once and kept in m_OrgItems, which the Query property
            // returns.
            this.m_OrgItems = new EmployeeQuery();
            base.Query = this.m_OrgItems;
            base.GenerateId();
        }

        public EmployeeQueryIq(IqType type) : 
                this()
        {
            base.Type = type;
            base.Query = this.m_OrgItems;
            base.GenerateId();
        }

        public EmployeeQuery EmployeeQuery
        {
            get
            {
                return (EmployeeQuery) base.Query;
            }
            set
            {
                // This replaces only the base query slot; Query keeps returning the object made in
                // the constructor, so the two properties can then differ.
                base.Query = value;
            }
        }

        public EmployeeQuery Query
        {
            get
            {
                return this.m_OrgItems;
            }
        }
    }
}
