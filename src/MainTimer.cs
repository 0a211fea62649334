public class MainTimer
{
	private int longueur;
	private int vitesse = 1;
	private int compteur = 0;
	private bool enMarche = false;

	//#################################################################
	public MainTimer(int LONGUEUR)
	{
		this.longueur = LONGUEUR;
	}
	//#################################################################
	public void Start()
	{
		this.enMarche = true;
	}
	//#################################################################
	public void Stop()
	{
		this.enMarche = false;
		this.compteur = 0;
	}
	//#################################################################
	public void Reset()
	{
		this.compteur = 0;
		this.enMarche = true;
	}
	//#################################################################
	public bool IsRunning()
	{
		return this.enMarche;
	}
	//#################################################################
	public void setSpeed(int VITESSE)
	{
		this.vitesse = VITESSE;
	}
	//#################################################################
	// un appel = un pas de temps de jeu : vrai chaque fois que la longueur est atteinte
	// (appelé par GameScene.FixedUpdate, un pas dure 0,1 s ; par Update, une image)
	public bool incrementReach()
	{
		if (!this.enMarche)
		{
			return false;
		}
		this.compteur++;
		if (this.compteur >= this.longueur * this.vitesse)
		{
			this.compteur = 0;
			return true;
		}
		return false;
	}
}
