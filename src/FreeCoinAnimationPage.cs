/// <summary>
/// The follow page for free coins; it pops in as the store page does.
/// </summary>
public class FreeCoinAnimationPage : StorePageHandler {
}
