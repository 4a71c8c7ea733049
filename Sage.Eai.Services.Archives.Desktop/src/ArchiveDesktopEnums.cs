namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// What the user chooses to do with an archive.
    /// </summary>
    public enum TypeActionGravageEnum
    {
        graver,
        enregistrer,
        transferer,
        differer,
        rien
    }

    /// <summary>
    /// Where the action chooser is opened from: a request of another program, or a button of the archive page.
    /// </summary>
    public enum ArchiveFormStartupEnum
    {
        dcom,
        bouton
    }

    /// <summary>
    /// State of the disc in the recorder.
    /// </summary>
    public enum EtatCD_DVD
    {
        Pret,
        Vide,
        CD_Illisible
    }
}
