// Drives headless Chromium (the site on 127.0.0.1) over the DevTools protocol: node --experimental-websocket cdp.js <script.js>
const { spawn } = require('child_process');
const fs = require('fs');
const os = require('os');
const path = require('path');
const port = +process.env.CDP_PORT || 9333;
const profile = fs.mkdtempSync(path.join(os.tmpdir(), 'ebw-chrome-'));
const chrome = spawn('chromium', ['--headless', '--no-sandbox', '--disable-gpu', '--disable-background-networking',
  '--disable-component-update', '--disable-sync', '--no-first-run', '--user-data-dir=' + profile,
  '--remote-debugging-port=' + port, '--window-size=1100,900', 'about:blank'], { stdio: 'ignore' });
const sleep = ms => new Promise(r => setTimeout(r, ms));
let ws, id = 0; const pending = {}; let loadWaiters = [];
function send(method, params = {}) {
  return new Promise((resolve, reject) => { const i = ++id; pending[i] = { resolve, reject }; ws.send(JSON.stringify({ id: i, method, params })); });
}
async function connect() {
  for (let t = 0; t < 50; t++) {
    try { const list = await (await fetch('http://127.0.0.1:' + port + '/json')).json(); const page = list.find(p => p.type === 'page'); if (page) return page.webSocketDebuggerUrl; } catch (e) {}
    await sleep(200);
  }
  throw new Error('no chromium');
}
function waitLoad() { return new Promise(r => loadWaiters.push(r)); }
const api = {
  async goto(url) { const w = waitLoad(); await send('Page.navigate', { url }); await w; },
  async eval(expr) { const r = await send('Runtime.evaluate', { expression: expr, returnByValue: true, awaitPromise: true }); if (r.exceptionDetails) throw new Error(JSON.stringify(r.exceptionDetails)); return r.result.value; },
  async fill(sel, value) { await api.eval(`(()=>{const e=document.querySelector(${JSON.stringify(sel)}); if(!e) throw new Error('no ${sel}'); e.value=${JSON.stringify(value)}; return true;})()`); },
  async check(sel, on = true) { await api.eval(`(()=>{const e=document.querySelector(${JSON.stringify(sel)}); if(!e) throw new Error('no ${sel}'); e.checked=${on}; return true;})()`); },
  async click(sel) { const w = waitLoad(); await api.eval(`(()=>{const e=document.querySelector(${JSON.stringify(sel)}); if(!e) throw new Error('no ${sel}'); e.click(); return true;})()`); await w; },
  async text(sel) { return api.eval(`(()=>{const e=document.querySelector(${JSON.stringify(sel)}); return e ? e.innerText.trim() : null;})()`); },
  async all(sel) { return api.eval(`Array.from(document.querySelectorAll(${JSON.stringify(sel)})).map(e=>e.innerText.trim())`); },
  async url() { return api.eval('location.pathname + location.search'); },
  async shot(file) { const r = await send('Page.captureScreenshot', { format: 'png' }); fs.writeFileSync(file, Buffer.from(r.data, 'base64')); },
  async upload(sel, file) { const doc = await send('DOM.getDocument'); const n = await send('DOM.querySelector', { nodeId: doc.root.nodeId, selector: sel }); await send('DOM.setFileInputFiles', { nodeId: n.nodeId, files: [file] }); },
  sleep,
  log(...a) { console.log(...a); }
};
(async () => {
  let code = 0;
  try {
    ws = new WebSocket(await connect());
    await new Promise(r => ws.addEventListener('open', r));
    ws.addEventListener('message', ev => { const m = JSON.parse(ev.data); if (m.id && pending[m.id]) { (m.error ? pending[m.id].reject(new Error(m.error.message)) : pending[m.id].resolve(m.result)); delete pending[m.id]; } else if (m.method === 'Page.loadEventFired') { const w = loadWaiters; loadWaiters = []; w.forEach(f => f()); } });
    await send('Page.enable'); await send('Runtime.enable'); await send('DOM.enable');
    const script = require(path.resolve(process.argv[2]));
    await script(api);
  } catch (e) { console.log('FAILED: ' + e.message); code = 1; }
  chrome.kill(); process.exit(code);
})();
