// Screens outside BRIROREN.Proc (View/SignageScheduleTabView) name the signage result enum as
// SignageProcess.ProcessResults, i.e. through the last part of its namespace.
global using SignageProcess = BRIROREN.Proc.SignageProcess;
