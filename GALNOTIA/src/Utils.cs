/*
 * Small value helpers for grid cells, and the holder classes some files import with "using static".
 */
using System;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace GALNOTIA
{
    public static class Utils
    {
        public static bool IsDBNull(object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>True when a REST reply says "status":"success"; message gets its message or error detail.</summary>
        internal static bool ReplySucceeded(string reply, out string message)
        {
            if (string.IsNullOrEmpty(reply))
            {
                message = "No reply from the server, please retry.";
                return false;
            }
            JObject json = JObject.Parse(reply);
            message = (string)(json["message"] ?? json["errors"]?["detail"]) ?? "";
            return (string)json["status"] == "success";
        }
    }

    public static class Format
    {
        /// <summary>A number, or a number written in the current culture (group separators allowed), as an int.</summary>
        public static int FromLocalInteger(object value)
        {
            return Convert.ToInt32(Convert.ToDecimal(value, CultureInfo.CurrentCulture));
        }
    }

    public static class Globals
    {
    }

    public static class FormFEMain
    {
    }
}
