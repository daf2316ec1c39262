using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Reflection;

namespace SOLDELIN.Help.Validation
{
    /// <summary>
    /// Arayüz
    /// Validatör Stratejisi
    /// </summary>
    internal interface IValidatorStrategy
    {
        /// <summary>
        /// Özellik Validasyon
        /// </summary>
        /// <param name="propertyValue">bound nesnesi</param>
        /// <param name="propertyInfo">bound alanının bilgileri</param>
        /// <param name="messages">mesajların eklenmesi gereken (out, ref) liste</param>
        bool Validate(object propertyValue, PropertyInfo propertyInfo, ref List<SOLDELIN.Help.Message.DorviRixOperationMessage> messages);

        /// <summary>
        /// Metod Validasyonu
        /// </summary>
        /// <param name="objectInstance">bound nesnesi</param>
        /// <param name="methodInfo">metodun bilgileri</param>
        /// <param name="messages">metodun dönüş mesajlarının eklenmesi gereken (out, ref) liste</param>
        bool Validate(object objectInstance, MethodInfo methodInfo, ref List<SOLDELIN.Help.Message.DorviRixOperationMessage> messages);

        /// <summary>
        /// Birden fazla [SOLDELIN.Help.Message.DorviRixOperationMessageAttributei] ile işaretlenmiş özellik varsa 
        /// </summary>
        SOLDELIN.Help.Validation.Enums.Multiple Multiple { get; }

        /// <summary>
        /// Öncelik
        /// </summary>
        int Priority { get; }
    }
}
