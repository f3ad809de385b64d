// Stand-in for CommandLine.Utility.Arguments, the command-line parser the viewer builds in Main.
// Parses -name, --name or /name switches, each with an optional value given after '=' or ':' or as
// the next argument; a switch without a value reads as "true". Arguments that follow no switch are skipped.
using System.Collections.Specialized;

namespace CommandLine.Utility
{
    public class Arguments
    {
        private readonly StringDictionary parameters = new StringDictionary();

        public Arguments(string[] args)
        {
            string name = null;
            foreach (string arg in args)
            {
                bool isSwitch = arg.StartsWith("-") || (arg.StartsWith("/") && arg.Length > 1 && arg.IndexOf('/', 1) < 0);
                if (!isSwitch)
                {
                    if (name != null) parameters[name] = arg;
                    name = null;
                    continue;
                }
                if (name != null) parameters[name] = "true";
                string body = arg.TrimStart('-', '/');
                int split = body.IndexOfAny(new[] { '=', ':' });
                if (split < 0) { name = body; continue; }
                parameters[body.Substring(0, split)] = body.Substring(split + 1);
                name = null;
            }
            if (name != null) parameters[name] = "true";
        }

        // The value of a switch, or null when it was not given.
        public string this[string name] { get { return parameters[name]; } }
    }
}
