/*
 * Runs the startup chain as ordered sub-commands. Both register commands come before RunCommand,
 * because the notification names RunCommand sends must already be bound.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class StartUpCommand : MacroCommand
{

    public StartUpCommand():base()
    {

    }

    protected override void InitializeMacroCommand()
    {
        DebugConsole.Log("启动框架...");
        // With the start_up mapping removed, a later start_up notification no longer triggers any
        // command.
        Facade.RemoveCommand("start_up");
        AddSubCommand(typeof( AppConfigCommand ) );
        AddSubCommand( typeof( NetConfigCommand ) );
        AddSubCommand( typeof( ViewPrepCommand ) );
        AddSubCommand(typeof(RegisterCommand));
        AddSubCommand( typeof( RegisterAnalysisCommand ) );
        AddSubCommand( typeof( ModelPrepCommand ) );
        AddSubCommand( typeof( RunCommand ) );
    }
}
