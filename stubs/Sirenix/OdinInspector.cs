// Stand-in for Odin Inspector's attributes: editor hints with no effect at run time.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RequiredAttribute : Attribute
    {
    }
}
