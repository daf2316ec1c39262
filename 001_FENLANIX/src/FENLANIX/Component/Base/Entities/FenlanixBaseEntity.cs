namespace FENLANIX.Component.Base.Entities
{
   /// <summary>
   /// The base of the components' entities.
   /// </summary>
   public abstract class FenlanixBaseEntity
   {
   }
}
