/// <summary>
/// Shown when the hosted network's interface cannot be picked for the traffic statistics.
/// </summary>
public sealed class FallbackForm : InfoForm
{
  public FallbackForm()
    : base("Statistics", "The hosted network adapter was not found, so traffic statistics are not shown.", 34)
  {
  }
}
