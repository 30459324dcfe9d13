/*
 * Plain data carried between scraping, the grids, the JSON session and the CSV export.
 */
using System;

namespace Obsalin
{
    public class DataList
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }

    public class LeadTarget
    {
        /// <summary>
        /// Added to Session.ListIds once the target's detail page has been visited, which marks the
        /// target as done.
        /// </summary>
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string SearchKeyword { get; set; }

        public LeadTarget(string extId, string name, string url, string toolCode, string searchKeyword)
        {
            ExtId = extId;
            Name = name;
            Url = url;
            ToolCode = toolCode;
            SearchKeyword = searchKeyword;
        }
    }

    public class Lead
    {
        /// <summary>
        /// Lead's properties become the result grid's columns and the CSV columns, each titled by
        /// the CT field of the same name.
        /// </summary>
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        /// <summary>
        /// Log rows shown in the log grid; Message may carry extra text appended to it.
        /// </summary>
        public DateTime Time { get; set; }
        public string ToolName { get; set; }
        public string Category { get; set; }
        public string Message { get; set; }
    }

    public class IndonetworkUserImages { }

    public class IndonetworkShowroomAddress { }
}
