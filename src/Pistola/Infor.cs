using Stockman.Control;

namespace Stockman.Pistola
{
   public class Infor 
   {
      private string sINF="";
      public string Informacion
      {
	      get {return sINF;}
	      // Only the first value after construction or Clear is kept, and later sets are ignored.
	      set {if (sINF == "") sINF = value;}        
	   }
      public void Clear() {sINF="";} 
   }
}
