/*
 * Math-specific template that adds nothing, so it keeps every MarkupTemplate default.
 */
using System;
using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.Config.Math
{
    public class MarkupTemplateMath : MarkupTemplate
    {
    }
}
