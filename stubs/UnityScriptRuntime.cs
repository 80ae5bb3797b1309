// Stand-in for the UnityScript runtime (Boo.Lang.Runtime and UnityScript.Lang), which compiled UnityScript calls to get,
// set and invoke members by name: the members the game's scripts call, doing that work through reflection.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            // Object.Equals here makes a boxed int and a boxed double of equal value unequal,
            // whereas Boo's runtime compares numbers of different types by value.
            return Equals(lhs, rhs);
        }

        // On a boxed struct this changes the box, which PropagateValueTypeChanges then writes back.
        public static object SetProperty(object target, string name, object value)
        {
            MemberInfo member = target.GetType().GetMember(name)[0];
            if (member is PropertyInfo property)
                property.SetValue(target, Convert.ChangeType(value, property.PropertyType));
            else
                ((FieldInfo)member).SetValue(target, Convert.ChangeType(value, ((FieldInfo)member).FieldType));
            return value;
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public abstract class ValueTypeChange
        {
            public abstract void Propagate();
        }

        public class MemberValueTypeChange : ValueTypeChange
        {
            private readonly object target;
            private readonly string member;
            private readonly object value;

            public MemberValueTypeChange(object target, string member, object value)
            {
                this.target = target;
                this.member = member;
                this.value = value;
            }

            public override void Propagate()
            {
                Boo.Lang.Runtime.RuntimeServices.SetProperty(target, member, value);
            }
        }

        public static object GetProperty(object target, string name)
        {
            MemberInfo member = target.GetType().GetMember(name)[0];
            return member is PropertyInfo property ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
        }

        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            return target.GetType().GetMethod(name).Invoke(target, args);
        }

        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (ValueTypeChange change in changes)
                change.Propagate();
        }
    }
}
