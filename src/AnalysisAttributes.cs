/*
 * Attributes that record a type, a method name and parameter types. The call and caller kinds
 * differ only by class, and both store all three values in the shared base through its public
 * constructor.
 */
using System;
using System.Reflection;

namespace EldaZo.LinkAttributes
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class AnalysisLinkBaseAttribute : Attribute
    {
        private readonly Type _type;
        private readonly string _method;
        private readonly Type[] _parameters;

        /// <summary>
        /// Leaves all three fields null, so Type, Method and Parameters return null for subclasses
        /// built this way.
        /// </summary>
        protected AnalysisLinkBaseAttribute()
        {
        }

        public AnalysisLinkBaseAttribute(Type type, string method, params Type[] parameters)
        {
            _type = type;
            _method = method;
            // With no parameter types given, params yields an empty array, not null.
            _parameters = parameters;
        }

        public Type Type
        {
            get { return _type; }
        }

        public string Method
        {
            get { return _method; }
        }

        public Type[] Parameters
        {
            // Returns the stored array itself, so callers can change its elements.
            get { return _parameters; }
        }
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class AnalysisCallLinkAttribute : AnalysisLinkBaseAttribute
    {
        /// <summary>
        /// Being private, it leaves the three-argument constructor as the only way to apply this
        /// attribute.
        /// </summary>
        private AnalysisCallLinkAttribute()
        {
        }

        public AnalysisCallLinkAttribute(Type type, string method, params Type[] parameters)
            : base(type, method, parameters)
        {
        }
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class AnalysisCallerLinkAttribute : AnalysisLinkBaseAttribute
    {
        /// <summary>
        /// Private, so every usage must name a type, method and parameters.
        /// </summary>
        private AnalysisCallerLinkAttribute()
        {
        }

        public AnalysisCallerLinkAttribute(Type type, string method, params Type[] parameters)
            : base(type, method, parameters)
        {
        }
    }
}
