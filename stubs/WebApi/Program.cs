BrideRen.WebApi.StandIn.Build(args).Run();
