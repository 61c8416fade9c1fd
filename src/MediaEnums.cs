namespace checkCIF_DFT
{
    // Items of the main window that the media mode shoots and exports.

    public enum FileMenuItem { OpenCif, OpenCifAddOpt, AddOpt, RemoveOpt, SaveAs, Exit }

    public enum MenuEntry { EditStruc, SetupCheckCifDft, SetupSupercomp, SetupLocal, ViewDispOptions, UtilAlerts, UtilCompTable }

    public enum SubMenuEntry
    {
        ViewAtomsVicinShow, ViewAtomsVicinRadRest, RunRunCalcCurr, RunRunCalcColl, RunRunCalcVerifCurr, RunRunCalcVerifColl,
        RunStopProcCurr, RunStopProcAll, UtilGenQeInputCurr, UtilGenQeInputColl, UtilGenCastepInputCurr, UtilGenCastepInputColl,
        UtilGenGulpInputCurr, UtilGenGulpInputColl, SetupCaltorsQe, SetupCaltorsCastep, SetupCaltorsGulp, UtilCompareStrucCurr,
        UtilCompareStrucFiles
    }

    public enum ContextMenuShot { ProjectAddOptimized, ProjectRemoveProject, ProjectStopProcess, StructureEditStructure, ViewportDisplayOptions }

    public enum VicinityToolItem { ShowAtomsVicin, RadRestEnab }

    public enum ProjectsToolItem { RemoveCurr, RemoveAll }

    public enum TreeNodeIcon { Project, Structure, Note }

    public enum ToolbarIcon { MoveLeft, MoveRight, MoveDown, MoveUp, MoveReset, Projects, ClearMeasure, AtomsVicinity }
}
