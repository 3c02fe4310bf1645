using System;
using System.Collections.Generic;
using System.Linq;

namespace VALROTOR
{
    /// <summary>
    /// Specifications that are valid for a given license feature.
    /// </summary>
    public class FeatureSpecifications
    {
        /// <summary>
        /// Each spec is keyed by one interface type, so a feature holds at most one spec per key.
        /// </summary>
        private Dictionary<Type, IFeatureSpecification> specifications = new Dictionary<Type, IFeatureSpecification>();

        internal FeatureSpecifications()
        {
        }

        /// <summary>
        /// Adds a new specification to the list.
        /// </summary>
        /// <param name="spec">The specification to add.</param>
        internal void Add(IFeatureSpecification spec)
        {
            // The key is the first interface reflection lists for the spec's type, and Get and Has
            // match against that key only. A spec that implements no interface throws
            // IndexOutOfRangeException here.
            var specType = spec.GetType().GetInterfaces()[0];

            // This check only looks one way. It rejects the spec when a stored key is specType or
            // implements it. A stored key that specType itself extends is not caught.
            if (Has(specType))
            {
                throw new Exception("Feature already contains a specification of the same type");
            }

            specifications[specType] = spec;
        }

        /// <summary>
        /// Adds a new specification to the list for a given feature using an expiration date string generally
        /// provided by FlexNet.
        /// </summary>
        /// <param name="expirationDateString">The expiration date as a string.</param>
        internal void AddExpirationDate(string expirationDateString)
        {
            // DateTime.Parse uses the current culture. It throws FormatException on unreadable
            // text and ArgumentNullException on null, and in both cases nothing is added.
            var expirationDate = DateTime.Parse(expirationDateString);
            Add(new TimeBoundedSpecification(expirationDate));
        }

        /// <summary>
        /// Fetches a specification of type T for a given feature.
        /// </summary>
        /// <typeparam name="T">The type of specificaiton to look for.</typeparam>
        /// <returns>The specification if it exists or a default value (null for classes).</returns>
        public T Get<T>() where T : class, IFeatureSpecification
        {
            // This code will return the specification that satisfies the type T.
            var key = specifications.Keys.FirstOrDefault(t => typeof(T).IsAssignableFrom(t));

            // key will be null if none of the specifications implement type T.
            if (null != key)
            {
                // With several matching keys, the first one enumerated wins. Dictionary
                // enumeration order is not defined, so which spec comes back is not defined
                // either.
                return specifications[key] as T;
            }

            return default(T);
        }

        /// <summary>
        /// Returns true if a feature contains a specificaiton of the given type.
        /// </summary>
        /// <typeparam name="T">The type to look for.</typeparam>
        /// <returns>True if the feature contains a specificaiton of the type, false otherwise.</returns>
        public bool Has<T>() where T : class, IFeatureSpecification
        {
            return Has(typeof(T));
        }

        /// <summary>
        /// Returns true if a feature contains a specificaiton of the given type.
        /// </summary>
        /// <param name="interfaceType">The type to look for.</param>
        /// <returns>True if the feature contains a specificaiton of the type, false otherwise.</returns>
        private bool Has(Type interfaceType)
        {
            return specifications.Keys.Any(t => interfaceType.IsAssignableFrom(t));
        }

        /// <summary>
        /// Returns the number of specifications currently contained.
        /// </summary>
        public int Count => specifications.Count;
    }
}
