/*
 * Hopper camp whose tower activation sends maintenance energy from its energy manager to the
 * tower's energy profile, with the amount depending on who already holds towers.
 */
using UnityEngine;

public class Hopper : Camps
{
    public override void activerTour( int numTour = 0, bool immediat = false)
    {
        // If Xana or Jeremie has activated this tower, the full maintien cost is sent.
        if( Tour.getByID(numTour).isActivatedBy("xana") || Tour.getByID(numTour).isActivatedBy("jeremie") )
        {
            //Send only the charge cost
            this.energieMANAGER.sendTo( Tour.getByID(numTour).energieProfile , DepensesEnergetiques.tour.maintien );
        }
        else if( Tour.isThereActive("hopper") )
        {
            // When Hopper's active tower is this same one, only maintien/2 is sent; for any other
            // active Hopper tower the full cost applies.
            if( Tour.returnActive("hopper") == numTour )
            {
                //We don't send the additionnal half
                this.energieMANAGER.sendTo( Tour.getByID(numTour).energieProfile , DepensesEnergetiques.tour.maintien/2 );
            }
            else{
                //Send cost
                this.energieMANAGER.sendTo( Tour.getByID(numTour).energieProfile , DepensesEnergetiques.tour.maintien );
            }
            
        }
        else
        {
            // With no tower active for Hopper, the full maintien cost is sent.
            Debug.Log("HOPPER MAINTIEN");
            //Send cost
            this.energieMANAGER.sendTo( Tour.getByID(numTour).energieProfile , DepensesEnergetiques.tour.maintien );
        }
    }
}
