// Stands in for Telerik JustMock, which no registry here serves: only the calls the tests make.
// DoInstead replaces the arranged method's body at run time through Lib.Harmony.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using HarmonyLib;

namespace Telerik.JustMock
{
    public static class Mock
    {
        public static Arrangement Arrange(Expression<Action> expression)
        {
            var call = (MethodCallExpression)expression.Body;
            var instance = Expression.Lambda<Func<object>>(Expression.Convert(call.Object, typeof(object)));
            return new Arrangement { Method = call.Method, Instance = instance.Compile()() };
        }
    }

    public static class Arg
    {
        public static T IsAny<T>()
        {
            return default;
        }
    }

    public class Arrangement
    {
        private static readonly Dictionary<MethodBase, Arrangement> Arranged = new Dictionary<MethodBase, Arrangement>();
        internal MethodInfo Method;
        internal object Instance;
        private Delegate action;

        public Arrangement IgnoreInstance()
        {
            Instance = null;
            return this;
        }

        public void DoInstead<T1>(Action<T1> action)
        {
            this.action = action;
            Arranged[Method] = this;
            new Harmony("Telerik.JustMock").Patch(Method, new HarmonyMethod(typeof(Arrangement), nameof(Prefix)));
        }

        // Runs before the arranged method; returning false skips the original body.
        private static bool Prefix(object __instance, object[] __args, MethodBase __originalMethod)
        {
            var arrangement = Arranged[__originalMethod];
            bool applies = arrangement.Instance == null || arrangement.Instance == __instance;
            if (applies)
            {
                arrangement.action.DynamicInvoke(__args);
            }
            return !applies;
        }
    }
}
