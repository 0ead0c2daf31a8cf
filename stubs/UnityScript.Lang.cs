// Replaces the UnityScript.Lang runtime library that compiled UnityScript calls: only the members that src/ calls.
namespace UnityScript.Lang {
    public class Array {
        System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
        public virtual int length {
            get { return items.Count; }
        }
        public virtual int Push(object item) {
            items.Add(item);
            return items.Count;
        }
        public virtual object Pop() {
            var item = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return item;
        }
    }

    public static class UnityRuntimeServices {
        public static object Invoke(object target, string name, object[] args, System.Type scriptBaseType) {
            // The method is found by name alone, so an overloaded name makes GetMethod throw
            // AmbiguousMatchException; the UnityScript runtime instead picks the overload that
            // fits the argument types.
            return target.GetType().GetMethod(name).Invoke(target, args);
        }
        public static object GetProperty(object target, string name) {
            var property = target.GetType().GetProperty(name);
            return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
        }
        public static void PropagateValueTypeChanges(ValueTypeChange[] changes) {
            foreach (var change in changes) change.Propagate();
        }
        public abstract class ValueTypeChange {
            public abstract void Propagate();
        }
        // A value read out of a member: a struct is a copy, so a change to it is written back.
        public class MemberValueTypeChange : ValueTypeChange {
            public object target;
            public string member;
            public object value;
            public MemberValueTypeChange(object target, string member, object value) {
                this.target = target;
                this.member = member;
                this.value = value;
            }
            public override void Propagate() {
                if (value != null && value.GetType().IsValueType) Boo.Lang.Runtime.RuntimeServices.SetProperty(target, member, value);
            }
        }
    }
}
