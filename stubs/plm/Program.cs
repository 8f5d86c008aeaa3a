// Stand-in for the PLM server (a host program not rebuilt here): its cwi/just_mql.jsp page, answering
// "print bus TYPE NAME REV select EXPR dump SEP" from the business objects of a JSON file (--objects).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;

namespace Plm
{
    class Program
    {
        public static void Main(string[] args)
        {
            WebApplication app = WebApplication.Create(args);
            string file = app.Configuration["objects"] ?? "stubs/plm/objects.json";
            var objects = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(file));

            app.MapPost("/cwi/just_mql.jsp", (string input) =>
            {
                Match mql = Regex.Match(input, "^print bus (\\S+) (\\S+) '([^']*)' select (.+?) dump");
                if (!mql.Success)
                {
                    return "Error: unsupported MQL command: " + input;
                }
                string name = mql.Groups[1] + " " + mql.Groups[2] + " " + mql.Groups[3];
                if (!objects.TryGetValue(name, out Dictionary<string, string> selects))
                {
                    return "Error: business object '" + name + "' does not exist";
                }
                return selects.GetValueOrDefault(mql.Groups[4].Value, "");
            });
            app.Run();
        }
    }
}
