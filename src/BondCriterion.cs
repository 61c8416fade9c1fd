/*
 * Turns BondsConfig settings into per-element covalent radii and pair distance limits for
 * BondCalculator. Radii come from ElementProperties using the configured source.
 * DefaultCovalentRadius is the fallback. The search distance is the pair limit applied to the
 * largest radius.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    class BondCriterion
    {
        private readonly BondsConfig bondsConfig;

        public BondCriterion(BondsConfig bondsConfig)
        {
            this.bondsConfig = bondsConfig ?? throw new ArgumentNullException(nameof(bondsConfig));
        }

        public float[] GetCovalentRadii(List<Atom> atoms, out float maxCovalentRadius)
        {
            // Starting from the default means the reported maximum is never below
            // DefaultCovalentRadius, even if every element's radius is smaller.
            maxCovalentRadius = bondsConfig.DefaultCovalentRadius;
            var covalentRadii = new float[atoms.Count];

            for (int i = 0; i < atoms.Count; i++)
            {
                float covalentRadius = GetCovalentRadius(atoms[i].Symbol);

                if (covalentRadius > maxCovalentRadius)
                    maxCovalentRadius = covalentRadius;

                covalentRadii[i] = covalentRadius;
            }

            return covalentRadii;
        }

        public float GetCovalentRadius(string elementSymbol)
        {
            // Unknown symbols, and table entries with a zero or negative radius, both fall back to
            // DefaultCovalentRadius.
            if (!ElementProperties.ElementDictionary.TryGetValue(elementSymbol, out ElementData data))
                return bondsConfig.DefaultCovalentRadius;

            float covalentRadius = bondsConfig.CovalentRadiiSource == CovalentRadiiSource.Reference2
                ? data.covalentRadiusRef2Ang
                : data.covalentRadiusRef1Ang;

            return covalentRadius > 0f ? covalentRadius : bondsConfig.DefaultCovalentRadius;
        }

        /// <summary>
        /// In ToleranceCoefficient mode the limit is scaled: with the defaults, 1.2 × (0.7 + 0.7) =
        /// 1.68. Otherwise a fixed tolerance is added: 0.7 + 0.7 + 0.4 = 1.8.
        /// </summary>
        public float GetMaxBondDistance(float covalentRadius1, float covalentRadius2)
        {
            if (bondsConfig.BondDetectionMode == BondDetectionMode.ToleranceCoefficient)
                return bondsConfig.ToleranceCoefficient * (covalentRadius1 + covalentRadius2);

            return covalentRadius1 + covalentRadius2 + bondsConfig.BondTolerance;
        }

        public float GetSearchDistance(float maxCovalentRadius)
        {
            return GetMaxBondDistance(maxCovalentRadius, maxCovalentRadius);
        }
    }
}
