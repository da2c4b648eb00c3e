/*
 * Produces option labels for choice questions and keeps the label styles a user can pick.
 * SelectOptionType converts a style name to an OptionType. From an OptionType and a count, it
 * builds the label list. SelectOptionConfig holds the selectable styles, filled at construction
 * with the upper-case and lower-case letter styles. It also tracks the current style, which starts
 * as the first one.
 */
using System.Collections.Generic;

namespace NORNELOR.WordImport.Config
{
    public class SelectOptionType
    {
        private OptionType _type;
        private string _displayType;

        public OptionType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string DisplayType
        {
            get { return _displayType; }
            set { _displayType = value; }
        }


        /// <summary>
        /// 通过类型的字符串表达找出对应的枚举类型
        /// </summary>
        /// <param name="type">字符串表达类型</param>
        /// <returns>枚举类型</returns>
        public static OptionType Get(string type)
        {
            // Matching is exact and case-sensitive; any other string, null included, yields
            // OptionType.A.
            switch (type)
            {
                case "A":
                    return OptionType.A;
                case "a":
                    return OptionType.a;
                case "Num1":
                    return OptionType.Num1;
                case "Num1AndBracket":
                    return OptionType.Num1AndBracket;
                default:
                    return OptionType.A;
            }
        }
        /// <summary>
        /// 生成大写字母的选项
        /// </summary>
        /// <param name="max">选项的最大数量</param>
        /// <returns>返回一个所有选项在其中的列表</returns>
        public static IList<string> GetA(int max)
        {
            IList<string> list = new List<string>();
            for (int i = 0; i < max; i++)
            {
                // Codes from 65 upward give upper-case letters: max 3 yields A, B, C, while max 0
                // or less yields an empty list.
                char a = (char)(i + 65);
                list.Add(a.ToString());
            }
            return list;
        }
        //生成小写字母的选项
        public static IList<string> Geta(int max)
        {
            IList<string> list = new List<string>();
            for (int i = 0; i < max; i++)
            {
                // Works like GetA but starts from code 97, so max 2 yields a, b.
                char a = (char)(i + 97);
                list.Add(a.ToString());
            }
            return list;
        }

        //生成数字的选项
        public static IList<string> GetNum1(int max)
        {
            IList<string> list = new List<string>();
            for (int i = 0; i < max; i++)
            {
                list.Add((i + 1).ToString());
            }
            return list;
        }

        //生成数字的选项，数字有括号
        public static IList<string> GetNum1AndBracket(int max)
        {
            IList<string> list = new List<string>();
            for (int i = 0; i < max; i++)
            {
                // Uses full-width brackets: max 2 yields （1） and （2）.
                list.Add(string.Format("（{0}）", i + 1));
            }
            return list;
        }

        //通过参数调用不同的方法产生选项
        public static IList<string> GetAllOptions(OptionType type, int max)
        {
            // Returns null for an OptionType value not listed here, so callers must check the
            // result before using it.
            switch (type)
            {
                case OptionType.A:
                    return GetA(max);
                case OptionType.a:
                    return Geta(max);
                case OptionType.Num1:
                    return GetNum1(max);
                case OptionType.Num1AndBracket:
                    return GetNum1AndBracket(max);
                default:
                    return null;
            }
        }
    }

public class SelectOptionConfig
{
    private SelectOptionType _current;
    public SelectOptionType Current
    {
        get { return _current; }
        set { _current = value; }
    }

    /// <summary>
    /// 获取类型枚举对应的描述
    /// </summary>
    /// <param name="type">枚举</param>
    /// <returns>描述</returns>
    public SelectOptionType Get(string type)
    {
        // Compares the enum name, so "a" matches OptionType.a. With no match the first style is
        // returned, and an empty AllOptionTypes list makes that fallback throw.
        foreach (SelectOptionType option in AllOptionTypes)
        {
            if (option.Type.ToString().Equals(type))
            {
                return option;
            }
        }
        return AllOptionTypes[0];
    }

    public IList<SelectOptionType> AllOptionTypes{ get; set; }

    public IList<SelectOptionType> GetSelectOptionType()
    {
        IList<SelectOptionType> list = new List<SelectOptionType>();
        list.Add(new SelectOptionType() { Type = OptionType.A, DisplayType = "A." });
        list.Add(new SelectOptionType() { Type = OptionType.a, DisplayType = "a." });
        return list;
    }

    public SelectOptionConfig()
    {
        AllOptionTypes = GetSelectOptionType();
        // Current starts as the upper-case letter style, the first entry built above.
        Current = AllOptionTypes[0];
    }
}
}
