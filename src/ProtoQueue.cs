/*
 * Buffers protocol messages first-in first-out: addProto enqueues, getNextProtoObj dequeues in
 * arrival order or returns null when empty, and reset discards everything. start and stop only set
 * the _isRunning flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//协议数据结构
public class ProtoQueue {
	private bool _isRunning=false;

    //缓存的协议包
    private Queue<ProtoDataClass> _cachProto=new Queue<ProtoDataClass>();

    public ProtoQueue() {
    }

	//开始
	public void start() {
		_isRunning = true;
	}
	//关闭
	public void stop() {
		_isRunning = false;
	}
	
	//重置
	public void reset() {
		_cachProto.Clear();
	}

    public void addProto(uint protoID, ProtoDataClass msg) {
		_cachProto.Enqueue(msg);
    }

	public ProtoDataClass getNextProtoObj() {
		if (_cachProto == null || _cachProto.Count <= 0) {
			return null;
		}
		ProtoDataClass reslut = _cachProto.Dequeue();
		return reslut;
    }

}
