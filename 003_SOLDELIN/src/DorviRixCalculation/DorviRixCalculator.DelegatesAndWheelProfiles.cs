/*
 * Static accessors write values onto result-data and electrical-specification objects that arrive
 * typed as object, so they can be called through delegates of a single shape. A nested cache holds
 * small functions with matching static Func fields: a drive-type combiner, an identity function,
 * an error predicate, property writability tests, and constant-zero or polynomial curves.
 * WheelProfile stores six curves for one surface type and wave height, and its key string links it
 * to WheelProfileRegistry, which looks profiles up by that key. The file also holds a tag
 * attribute and several classes that only carry static instances of their own type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using WheelProfiles;

namespace DorviRixCalculation {
    internal partial class DorviRixCalculator : SOLDELIN.Abstracts.IDorviRixCalculator, IDisposable, SOLDELIN.Abstracts.IDorviRixCalculatorUnitTests {
        /// <summary>
        /// Every setter here casts target directly, so a target of another type throws
        /// InvalidCastException and a null target throws NullReferenceException when the member is
        /// assigned.
        /// </summary>
        internal static void SetSupplyAirTemperature(object target, double value) {
            ((SOLDELIN.Entities.Internal.DorviRixResultData)target).S_AE_Temperature = value;
        }

        internal static void SetExtractAirEnthalpy(object target, double value) {
            ((SOLDELIN.Entities.Internal.DorviRixResultData)target).E_AE_Enthalpy = value;
        }

        internal static void SetHumidityEfficiency(object target, double value) {
            ((SOLDELIN.Entities.Internal.DorviRixResultData)target).E_HumidityEfficiency = value;
        }

        internal static void SetEnthalpyEfficiency(object target, double value) {
            ((SOLDELIN.Entities.Internal.DorviRixResultData)target).S_EnthalpyEfficiency = value;
        }

        internal static void SetBypassWaterContent(object target, double value) {
            ((SOLDELIN.Entities.Internal.DorviRixResultData)target).S_BE_WaterContent = value;
        }

        internal static void SetSupplyAirWaterContent(object target, double value) {
            ((SOLDELIN.Entities.Internal.DorviRixResultData)target).S_AE_WaterContent = value;
        }

        internal static void SetTotalHeatRecovery(object target, double value) {
            ((SOLDELIN.Entities.Internal.DorviRixResultData)target).E_HR_Total = value;
        }

        /// <summary>
        /// Unlike the setters, this is a getter; it reads the value back from the same result-data
        /// type.
        /// </summary>
        internal static double GetLatentHeatRecovery(object target) {
            return ((SOLDELIN.Entities.Internal.DorviRixResultData)target).S_HR_Latent;
        }

        /// <summary>
        /// The value is cast to string, so null is stored as null while any non-string value throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetVoltage(object target, object value) {
            ((SOLDELIN.Entities.EldaRiaElectricalComponentSpecifications)target).Voltage = (string)value;
        }

        internal static void SetMaxPower(object target, double value) {
            ((SOLDELIN.Entities.EldaRiaElectricalComponentSpecifications)target).MaxPower = value;
        }

        internal static void SetMaxAmp(object target, double value) {
            ((SOLDELIN.Entities.EldaRiaElectricalComponentSpecifications)target).MaxAmp = value;
        }

        /// <summary>
        /// Instance is the object whose instance methods below match the signatures of the static
        /// Func fields; the fields are declared here without initializers.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache {
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Has the same signature as CombineDriveTypes, taking an accumulated value and a new
            /// value.
            /// </summary>
            public static Func<SOLDELIN.Enums.DorviRixMotorDriveType, SOLDELIN.Enums.DorviRixMotorDriveType, SOLDELIN.Enums.DorviRixMotorDriveType> DriveTypeCombiner;

            public static Func<double, double> IdentityFunction;

            /// <summary>
            /// Has the same signature as IsErrorMessage, so it can select messages whose IsError
            /// flag is set.
            /// </summary>
            public static Func<SOLDELIN.Help.Message.DorviRixOperationMessage, bool> IsErrorPredicate;

            public static Func<PropertyInfo, bool> PropertyPredicateA;

            public static Func<PropertyInfo, bool> PropertyPredicateB;

            public static Func<PropertyInfo, bool> PropertyPredicateC;

            public static Func<PropertyInfo, bool> PropertyPredicateD;

            /// <summary>
            /// Bitwise OR keeps every flag set in either argument; for underlying values 1 and 2
            /// the result is 3, and combining a value with itself leaves it unchanged.
            /// </summary>
            internal SOLDELIN.Enums.DorviRixMotorDriveType CombineDriveTypes(SOLDELIN.Enums.DorviRixMotorDriveType current, SOLDELIN.Enums.DorviRixMotorDriveType type) {
                return current | type;
            }

            internal double PassThrough(double el) {
                return el;
            }

            /// <summary>
            /// A null message throws NullReferenceException when IsError is read.
            /// </summary>
            internal bool IsErrorMessage(SOLDELIN.Help.Message.DorviRixOperationMessage el) {
                return el.IsError;
            }

            /// <summary>
            /// The four property predicates are identical; each tests whether the property can be
            /// written, which the input/result mapping needs before it calls SetValue.
            /// </summary>
            internal bool IsWritableInputProperty(PropertyInfo el) {
                return el.CanWrite;
            }

            internal bool IsWritableInternalTargetProperty(PropertyInfo el) {
                return el.CanWrite;
            }

            internal bool IsWritableInternalSourceProperty(PropertyInfo el) {
                return el.CanWrite;
            }

            internal bool IsWritablePublicResultProperty(PropertyInfo el) {
                return el.CanWrite;
            }

            /// <summary>
            /// The Zero curves return 0.0 for every x, so a profile built with them contributes
            /// nothing for that curve whatever the input.
            /// </summary>
            internal double ZeroCurveA(double x) {
                return 0.0;
            }

            /// <summary>
            /// Each Linear curve passes x and its own two-element coefficient array to the shared
            /// PolynomialMath evaluator; a fresh array is allocated on every call.
            /// </summary>
            internal double LinearCurveA(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 64.142, -7.7115 });
            }

            internal double LinearCurveB(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 54.16, -8.24 });
            }

            internal double ZeroCurveB(double x) {
                return 0.0;
            }

            internal double LinearCurveC(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 49.433, -6.7636 });
            }

            internal double ZeroCurveC(double x) {
                return 0.0;
            }

            internal double LinearCurveD(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 39.361, -5.6894 });
            }

            internal double ZeroCurveD(double x) {
                return 0.0;
            }

            internal double LinearCurveE(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 36.667, -9.7108 });
            }

            internal double LinearCurveF(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 70.557, -8.4826 });
            }

            internal double LinearCurveG(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 54.464, -7.4983 });
            }

            internal double LinearCurveH(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 43.297, -6.2583 });
            }

            internal double LinearCurveI(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 40.334, -10.682 });
            }

            internal double LinearCurveJ(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 88.787, -14.933 });
            }

            internal double LinearCurveK(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 70.786, -12.58 });
            }

            internal double LinearCurveL(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 56.47, -11.261 });
            }

            internal double LinearCurveM(double x) {
                return PolynomialMath.SharedInstanceHolder.EvaluatePolynomial(x, new double[] { 47.489, -9.6318 });
            }
        }

        private sealed class PropertyCursor {
            /// <summary>
            /// Must be set before MatchesReferenceProperty runs, otherwise reading its Name throws
            /// NullReferenceException.
            /// </summary>
            public PropertyInfo ReferenceProperty;

            /// <summary>
            /// Matches a property against the stored reference property by comparing their names,
            /// not by comparing the PropertyInfo objects.
            /// </summary>
            internal bool MatchesReferenceProperty(PropertyInfo el) {
                return el.Name == ReferenceProperty.Name;
            }
        }

        private sealed class PropertyNameFilter {
            /// <summary>
            /// As with the cursor, this must be assigned before the match method is used.
            /// </summary>
            public PropertyInfo ReferenceProperty;

            /// <summary>
            /// Same comparison as the cursor above, by property name.
            /// </summary>
            internal bool MatchesReferenceName(PropertyInfo el) {
                return el.Name == ReferenceProperty.Name;
            }
        }
    }
}

namespace WheelProfiles {
    /// <summary>
    /// Bundles six x-to-value curves with the surface type and wave height that identify them.
    /// </summary>
    internal class WheelProfile {
        /// <summary>
        /// Both identifying fields are written only by the constructor, because their setters are
        /// private, so a profile's key stays the same for its whole lifetime.
        /// </summary>
        private SOLDELIN.Enums.DorviRixWheelSurfaceType wheelSurfaceType;

        private SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight;

        /// <summary>
        /// The constructor stores the curve delegates as given; a null one throws
        /// NullReferenceException only when its Evaluate method is called.
        /// </summary>
        private Func<double, double> curveOne;

        private Func<double, double> curveTwo;

        private Func<double, double> curveThree;

        private Func<double, double> curveFour;

        private Func<double, double> curveFive;

        private Func<double, double> curveSix;

        public SOLDELIN.Enums.DorviRixWheelSurfaceType WheelSurfaceType {
            get {
                return wheelSurfaceType;
            }
            private set {
                wheelSurfaceType = value;
            }
        }

        public SOLDELIN.Enums.DorviRixWheelWaveHeight GetWaveHeight() {
            return waveHeight;
        }

        private void SetWaveHeight(SOLDELIN.Enums.DorviRixWheelWaveHeight value) {
            waveHeight = value;
        }

        /// <summary>
        /// The parameter E1 maps to curve one and so on in order, with E6 mapping to curve six.
        /// </summary>
        public WheelProfile(SOLDELIN.Enums.DorviRixWheelSurfaceType surfaceType, SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight, Func<double, double> E1, Func<double, double> E2, Func<double, double> E3, Func<double, double> E4, Func<double, double> E5, Func<double, double> E6) {
            WheelSurfaceType = surfaceType;
            SetWaveHeight(waveHeight);
            curveOne = E1;
            curveTwo = E2;
            curveThree = E3;
            curveFour = E4;
            curveFive = E5;
            curveSix = E6;
        }

        public double EvaluateCurveOne(double x) {
            return curveOne(x);
        }

        public double EvaluateCurveTwo(double x) {
            return curveTwo(x);
        }

        public double EvaluateCurveThree(double x) {
            return curveThree(x);
        }

        public double EvaluateCurveFour(double x) {
            return curveFour(x);
        }

        /// <summary>
        /// Curve six is evaluated here and curve five below; each method calls only its own stored
        /// delegate.
        /// </summary>
        public double EvaluateCurveSix(double x) {
            return curveSix(x);
        }

        public double EvaluateCurveFive(double x) {
            return curveFive(x);
        }

        /// <summary>
        /// Produces the same string that BuildProfileKey gives for this profile's surface type and
        /// wave height, which is the form of key the registry uses.
        /// </summary>
        public string GetProfileKey() {
            return BuildProfileKey(WheelSurfaceType, GetWaveHeight());
        }

        /// <summary>
        /// The key is the two enum names joined by a hyphen, for example the CONDENSATION surface
        /// gives "CONDENSATION-" followed by the wave height's name; an undefined enum value
        /// contributes its number instead.
        /// </summary>
        public static string BuildProfileKey(SOLDELIN.Enums.DorviRixWheelSurfaceType surfaceType, SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight) {
            return string.Concat(surfaceType.ToString(), "-", waveHeight.ToString());
        }
    }
}

namespace WheelProfileCollections {
    /// <summary>
    /// A dictionary from profile key strings to profiles, adding one lookup by surface type and
    /// wave height.
    /// </summary>
    internal class WheelProfileRegistry : Dictionary<string, WheelProfile> {
        public WheelProfileRegistry() {
        }

        public WheelProfileRegistry(int capacity)
            : base(capacity) {
        }

        /// <summary>
        /// The entries of the given dictionary are copied into the new registry.
        /// </summary>
        public WheelProfileRegistry(IDictionary<string, WheelProfile> dictionary)
            : base(dictionary) {
        }

        /// <summary>
        /// EPOXY and HYGIENIC have no entries of their own here: they are looked up as CONDENSATION
        /// with the same wave height, while every other surface type is used unchanged.
        /// </summary>
        public WheelProfile GetProfileBySurfaceAndHeight(SOLDELIN.Enums.DorviRixWheelSurfaceType surfaceType, SOLDELIN.Enums.DorviRixWheelWaveHeight waveHeight) {
            SOLDELIN.Enums.DorviRixWheelSurfaceType key = surfaceType;

            if (key == SOLDELIN.Enums.DorviRixWheelSurfaceType.EPOXY || key == SOLDELIN.Enums.DorviRixWheelSurfaceType.HYGIENIC) {
                key = SOLDELIN.Enums.DorviRixWheelSurfaceType.CONDENSATION;
            }

            // The dictionary indexer throws KeyNotFoundException when no profile has the built
            // key, so every needed pair must be registered before lookup.
            return base[WheelProfile.BuildProfileKey(key, waveHeight)];
        }

        [Serializable]
        private sealed class ProfileKeyProjector {
            public static readonly ProfileKeyProjector Instance = new ProfileKeyProjector();

            public static Func<WheelProfile, string> KeyProjection;

            internal string ProjectKey(WheelProfile profile) {
                return profile.GetProfileKey();
            }
        }
    }
}

namespace Annotations {
    /// <summary>
    /// Carries an optional name, a value and a boolean flag, all fixed at construction and read
    /// back through the getter methods.
    /// </summary>
    internal class TagAttribute : Attribute {
        private readonly string tagName;

        private readonly bool isEnabled;

        private readonly object tagValue;

        public string GetTagName() {
            return tagName;
        }

        public bool GetIsEnabled() {
            return isEnabled;
        }

        public object GetTagValue() {
            return tagValue;
        }

        /// <summary>
        /// True when no default value was passed or null was passed explicitly.
        /// </summary>
        public bool HasNoTagValue() {
            return GetTagValue() == null;
        }

        /// <summary>
        /// GetIsEnabled returns whatever is passed as removeIfAlreadyExists, which defaults to
        /// true, so a tag built with no arguments reports true with a null name and value.
        /// </summary>
        public TagAttribute(string name = null, object defaultValue = null, bool removeIfAlreadyExists = true) {
            tagName = name;
            isEnabled = removeIfAlreadyExists;
            tagValue = defaultValue;
        }
    }
}

/// <summary>
/// Has no members other than four static fields of its own type, none assigned here.
/// </summary>
internal sealed class SharedStateHolder {
    internal static SharedStateHolder PrimaryInstance;

    internal static SharedStateHolder SecondaryInstance;

    internal static SharedStateHolder TertiaryInstance;

    internal static SharedStateHolder QuaternaryInstance;
}

/// <summary>
/// Like the other small classes that follow, this one only declares static fields of its own type,
/// and none of them is given a value here.
/// </summary>
internal sealed class LookupCache {
    internal static LookupCache Instance;
}

/// <summary>
/// Five static fields of this same type, with no comparison members declared in this class.
/// </summary>
internal sealed class PropertyComparers {
    internal static PropertyComparers ReferenceComparer;

    internal static PropertyComparers NameComparer;

    internal static PropertyComparers TypeComparer;

    internal static PropertyComparers ValueComparer;

    internal static PropertyComparers DefaultComparer;
}

internal sealed class ParameterCache {
    internal static ParameterCache Instance;
}

internal sealed class ScalarCache {
    internal static ScalarCache Instance;
}

internal sealed class SurfaceCache {
    internal static SurfaceCache Instance;
}

internal sealed class ResultCache {
    internal static ResultCache Instance;
}

/// <summary>
/// Differs from the other single-instance holders only by having a second static field.
/// </summary>
internal sealed class FlagCache {
    internal static FlagCache Instance;

    internal static FlagCache SecondaryInstance;
}

internal sealed class StateCache {
    internal static StateCache Instance;
}

internal sealed class ValueCache {
    internal static ValueCache Instance;
}

/// <summary>
/// Declares just one static field of its own type.
/// </summary>
internal sealed class MemberResolver {
    internal static MemberResolver Instance;
}
