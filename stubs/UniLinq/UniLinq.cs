// Stand-in for UniLinq (Unity's bundled LINQ): the operators that src calls from files importing
// UniLinq instead of System.Linq, handed on to System.Linq. Written for this project.
using System;
using System.Collections.Generic;

namespace UniLinq
{
    public static class Enumerable
    {
        public static T FirstOrDefault<T>(this IEnumerable<T> source) { return System.Linq.Enumerable.FirstOrDefault(source); }
        public static T FirstOrDefault<T>(this IEnumerable<T> source, Func<T, bool> predicate) { return System.Linq.Enumerable.FirstOrDefault(source, predicate); }
    }
}
