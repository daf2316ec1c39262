/*
 * Declares an AND/OR choice enum and two internal contracts. The first contract is a validation
 * rule that checks one member of a source object, reached by reflection, and reports into a
 * message list. The second is a wheel settings store with one diameter property, numbered double
 * slots and a single text slot. None of this holds executable code, so the flow is set by
 * implementers. A caller passes a rule the object, the PropertyInfo or MethodInfo to check and its
 * message list by ref, then reads the bool result.
 */
using SOLDELIN.Help.Message;
using SOLDELIN.Help.Message.Enum;
using SOLDELIN.Help.Translate;
using SOLDELIN.Help.Unit;
using SOLDELIN.Help.Validation.Enums;
using System.Collections.Generic;
using System.Reflection;
using App.Wheels;

namespace SOLDELIN.Help.Validation
{
    namespace Enums
    {
        /// <summary>
        /// AND is 0 and OR is 1, so a default Multiple is AND.
        /// </summary>
        public enum Multiple
        {
            AND,
            OR
        }
    }
}
namespace App.Validation
{
    using SOLDELIN.Help.Validation.Enums;
    using System.Collections.Generic;
    using System.Reflection;
    using App.Wheels;

    /// <summary>
    /// Being internal, this contract can be implemented and called only inside the same assembly.
    /// </summary>
    internal interface IValidationRule
    {
        /// <summary>
        /// Each rule reports one Multiple value; the interface itself holds no logic to combine
        /// several rules.
        /// </summary>
        Multiple Multiple { get; }

        /// <summary>
        /// Priority is a plain int with no stated range, so negative and equal priorities are
        /// allowed by the contract.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// msg is passed by ref, so an implementation may replace the list object itself and the
        /// caller then holds the new reference; a caller whose variable is null can still pass it.
        /// </summary>
        bool Validate(object source, PropertyInfo property, ref List<DorviRixOperationMessage> msg);

        /// <summary>
        /// The overload is chosen at compile time from the static type of the second argument, so a
        /// variable typed as MemberInfo matches neither overload without a cast.
        /// </summary>
        bool Validate(object source, MethodInfo method, ref List<DorviRixOperationMessage> msg);
    }
}
namespace App.Wheels
{
    using App.Validation;
    using SOLDELIN.Enums;
    using SOLDELIN.Help.Extensions;
    using SOLDELIN.Help.Message;
    using SOLDELIN.Help.Message.Enum;
    using SOLDELIN.Help.Translate;
    using SOLDELIN.Help.Unit;
    using SOLDELIN.Help.Validation.Enums;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Internal like the rule contract, so only code in this assembly can implement or use it.
    /// </summary>
    internal interface IWheelSettings
    {
        /// <summary>
        /// WheelDiameter is the only value exposed as a get/set property; every other value goes
        /// through a write/read method pair.
        /// </summary>
        double WheelDiameter { get; set; }

        /// <summary>
        /// Each WriteValueNN pairs with the ReadValueNN of the same two-digit number, and NN runs
        /// from 01 to 67 without gaps.
        /// </summary>
        void WriteValue01(double value);
        /// <summary>
        /// The read side takes no argument, so a slot is chosen only by which method is called,
        /// never by an index.
        /// </summary>
        double ReadValue01();
        void WriteValue02(double value);
        double ReadValue02();
        void WriteValue03(double value);
        double ReadValue03();
        void WriteValue04(double value);
        double ReadValue04();
        void WriteValue05(double value);
        double ReadValue05();
        void WriteValue06(double value);
        double ReadValue06();
        void WriteValue07(double value);
        double ReadValue07();
        void WriteValue08(double value);
        double ReadValue08();
        void WriteValue09(double value);
        double ReadValue09();
        void WriteValue10(double value);
        double ReadValue10();
        void WriteValue11(double value);
        double ReadValue11();
        void WriteValue12(double value);
        double ReadValue12();
        void WriteValue13(double value);
        double ReadValue13();
        void WriteValue14(double value);
        double ReadValue14();
        void WriteValue15(double value);
        double ReadValue15();
        void WriteValue16(double value);
        double ReadValue16();
        void WriteValue17(double value);
        double ReadValue17();
        void WriteValue18(double value);
        double ReadValue18();
        void WriteValue19(double value);
        double ReadValue19();
        void WriteValue20(double value);
        double ReadValue20();
        void WriteValue21(double value);
        double ReadValue21();
        void WriteValue22(double value);
        double ReadValue22();
        void WriteValue23(double value);
        double ReadValue23();
        void WriteValue24(double value);
        double ReadValue24();
        void WriteValue25(double value);
        double ReadValue25();
        void WriteValue26(double value);
        double ReadValue26();
        void WriteValue27(double value);
        double ReadValue27();
        void WriteValue28(double value);
        double ReadValue28();
        void WriteValue29(double value);
        double ReadValue29();
        void WriteValue30(double value);
        double ReadValue30();
        void WriteValue31(double value);
        double ReadValue31();
        void WriteValue32(double value);
        double ReadValue32();
        void WriteValue33(double value);
        double ReadValue33();
        /// <summary>
        /// Every numbered slot is a double, so the contract admits NaN and infinities; any range
        /// limit must come from an implementation.
        /// </summary>
        void WriteValue34(double value);
        double ReadValue34();
        void WriteValue35(double value);
        double ReadValue35();
        void WriteValue36(double value);
        double ReadValue36();
        void WriteValue37(double value);
        double ReadValue37();
        void WriteValue38(double value);
        double ReadValue38();
        void WriteValue39(double value);
        double ReadValue39();
        void WriteValue40(double value);
        double ReadValue40();
        void WriteValue41(double value);
        double ReadValue41();
        void WriteValue42(double value);
        double ReadValue42();
        void WriteValue43(double value);
        double ReadValue43();
        void WriteValue44(double value);
        double ReadValue44();
        void WriteValue45(double value);
        double ReadValue45();
        void WriteValue46(double value);
        double ReadValue46();
        void WriteValue47(double value);
        double ReadValue47();
        void WriteValue48(double value);
        double ReadValue48();
        void WriteValue49(double value);
        double ReadValue49();
        void WriteValue50(double value);
        double ReadValue50();
        void WriteValue51(double value);
        double ReadValue51();
        void WriteValue52(double value);
        double ReadValue52();
        void WriteValue53(double value);
        double ReadValue53();
        void WriteValue54(double value);
        double ReadValue54();
        void WriteValue55(double value);
        double ReadValue55();
        void WriteValue56(double value);
        double ReadValue56();
        void WriteValue57(double value);
        double ReadValue57();
        void WriteValue58(double value);
        double ReadValue58();
        void WriteValue59(double value);
        double ReadValue59();
        void WriteValue60(double value);
        double ReadValue60();
        void WriteValue61(double value);
        double ReadValue61();
        void WriteValue62(double value);
        double ReadValue62();
        void WriteValue63(double value);
        double ReadValue63();
        void WriteValue64(double value);
        double ReadValue64();
        void WriteValue65(double value);
        double ReadValue65();
        void WriteValue66(double value);
        double ReadValue66();
        void WriteValue67(double value);
        double ReadValue67();
        /// <summary>
        /// The only string slot; its signature permits null and an empty string.
        /// </summary>
        void WriteText(string value);
        /// <summary>
        /// Paired with WriteText, as the numbered reads are paired with their writes.
        /// </summary>
        string ReadText();
    }
}
