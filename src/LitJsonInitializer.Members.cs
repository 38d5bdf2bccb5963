/*
 * Lists a type's public properties, then its public fields, through reflection and filters them by
 * name; both methods are lazy, so the type is queried again on each enumeration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

// [Serializable] stands on the other half, LitJsonInitializer.cs.
public partial class LitJsonInitializer
{
    IEnumerable<MemberInfo> AllPublicMembers(Type type)
    {
        foreach (PropertyInfo property in type.GetProperties())
            yield return property as MemberInfo;
        foreach (FieldInfo field in type.GetFields())
            yield return field as MemberInfo;
    }
    /// <summary>
    /// The name match is exact and case-sensitive, and a name that matches nothing yields an empty
    /// sequence.
    /// </summary>
    public IEnumerable<MemberInfo> GetMembers(Type type, string name)
    {
        foreach (MemberInfo member in AllPublicMembers(type))
        {
            if (member.Name == name)
                yield return member;
        }
    }
}
