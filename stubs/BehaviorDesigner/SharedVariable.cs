// Stand-in for Behavior Designer's SharedVariable: a named value that a behavior tree shares with its tasks.
namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        public abstract object GetValue();

        public abstract void SetValue(object value);
    }

    public abstract class SharedVariable<T> : SharedVariable
    {
        protected T mValue;

        public T Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        public override object GetValue()
        {
            return mValue;
        }

        public override void SetValue(object value)
        {
            mValue = (T)value;
        }
    }

    // A variable of any type, made when a tree is given a value for a name it does not hold yet.
    internal class SharedObject : SharedVariable<object>
    {
    }
}
