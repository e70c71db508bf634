// Stand-in for ServiceStack.RouteAttribute of the ServiceStack.Interfaces package: only the
// constructor that the request DTOs use.
using System;

namespace ServiceStack
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string path, string verbs)
        {
            Path = path;
            Verbs = verbs;
        }

        public string Path { get; }

        public string Verbs { get; }
    }
}
