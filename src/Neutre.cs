/// <summary>
/// Camp subclass that adds nothing beyond what the Camps base provides.
/// </summary>
public class Neutre : Camps {
  public Neutre () : base () {
  }
}
