/// <summary>
/// Handles a tower activation request for this camp, sending maintenance energy or showing a
/// refusal message.
/// </summary>
public class Jeremie : Camps {
  public Jeremie () : base () {
  }
  public override void activerTour (int numTour = 0, bool immediat = false) {
    // A tower held by xana or hopper is only maintained while aelita is virtualized and her guide
    // is inside that tower.
    if (Tour.getByID (numTour).isActivatedBy ("xana") || Tour.getByID (numTour).isActivatedBy ("hopper")) {
      if (VarG.aelita.isVirt ()) {
        if ((VarG.aelita.getGuide ().InTour && (VarG.aelita.getGuide ().id_UNIV_tourEntrable == numTour))) {
          energieMANAGER.sendTo (Tour.getByID (numTour).energieProfile, DepensesEnergetiques.tour.maintien);
        } else {
          MSG.aff ("tour_control_SansAelita");
        }
      } else {
        MSG.aff ("tour_control_SansAelita");
      }
    } else {
      // Only one jeremie tower is allowed at a time; asking again for the active one sends half
      // the maintenance cost.
      if (Tour.isThereActive ("jeremie")) {
        if ((Tour.returnActive ("jeremie") == numTour)) {
          energieMANAGER.sendTo (Tour.getByID (numTour).energieProfile, (DepensesEnergetiques.tour.maintien / 2));
        } else {
          MSG.aff ("doubleActivationImpo");
        }
      } else {
        energieMANAGER.sendTo (Tour.getByID (numTour).energieProfile, DepensesEnergetiques.tour.maintien);
      }
    }
  }
}
