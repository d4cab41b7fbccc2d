using UnityEngine;
using System.Collections.Generic;

public class PathConnector : NiModularBase {
	
	/// <summary>
	/// Every PathConnector that has woken, for PathFinder to plot over.
	/// </summary>
	
	public static List<PathConnector> connectorList = new List<PathConnector>();
	
	// Its connections link this connector to other PathConnectors.
	[HideInInspector]
	public Port connector = new Port();
	
	public override void SetPortNames(){
		connector.portName = "Connector";
	}
	public override Port[] ListPorts(){
		return new Port[]{connector};
	}
	
	protected override void Awake(){
		base.Awake();
		
		connectorList.Add(this);
	}
}
