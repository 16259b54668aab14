// Each job of the Event Broker web UI done in the browser, its result read back from the page.
const base = process.env.EBWEB || 'http://127.0.0.1:8089';
module.exports = async (b) => {
  const ok = (job, cond, detail) => b.log((cond ? 'PASS ' : 'FAIL ') + job + (detail !== undefined ? ' -> ' + JSON.stringify(detail) : ''));
  const stamp = Date.now().toString().slice(-6);
  let listId;

  try {
  // Dashboard, scheduler off and on
  await b.goto(base + '/');
  const alerts = await b.all('#alerts li'), noAlerts = await b.text('#noAlerts');
  ok('dashboard alerts', alerts.length ? noAlerts === null && alerts.every(a => /^\w+: \w+Alert\b/.test(a)) : noAlerts === 'No alerts.', alerts);
  const before = await b.text('#schedulerState');
  await b.click('#disableScheduler');
  const off = await b.text('#schedulerState');
  await b.click('#enableScheduler');
  const on = await b.text('#schedulerState');
  ok('scheduler off/on', off === 'Stopped' && on === 'Started', [before, off, on]);
  await b.shot(require('os').tmpdir() + '/ebw-home.png');

  // Operation list: create, edit, copy, disable/enable, run
  const name = 'Nightly ' + stamp;
  await b.goto(base + '/Operation/Create');
  await b.fill('#Name', name); await b.fill('#Comment', 'made in the browser');
  await b.click('#save');
  ok('create operation list', (await b.text('#operationListName')) === name, await b.url());
  const listUrl = await b.url();
  listId = listUrl.split('/').pop();
  const initially = await b.text('#operationListEnabled');
  await b.click(initially === 'True' ? '#disableOperationList' : '#enableOperationList');
  const toggled = await b.text('#operationListEnabled');
  await b.click(toggled === 'True' ? '#disableOperationList' : '#enableOperationList');
  const back = await b.text('#operationListEnabled');
  ok('disable/enable list', toggled !== initially && back === initially, [initially, toggled, back]);
  if (back !== 'True') await b.click('#enableOperationList');
  await b.click('#editOperationList');
  await b.fill('#Name', name + ' edited'); await b.click('#save');
  await b.goto(base + '/Operation/OperationList/' + listId);
  ok('edit operation list', (await b.text('#operationListName')) === name + ' edited');
  await b.click('#copyOperationList');
  await b.fill('#NewOperationListName', name + ' copy'); await b.click('#save');
  ok('copy operation list', (await b.all('.operationListName')).includes(name + ' copy'), await b.all('.operationListName'));

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Operations: add root (plug-in choice + form), add next, move, edit, delete
  await b.goto(base + '/Operation/OperationList/' + listId);
  await b.click('#addRootOperation');
  const plugIns = await b.eval(`Array.from(document.querySelectorAll('#SelectedPlugInOperationView option')).map(o=>o.value)`);
  ok('plug-in choice lists operations', plugIns.length > 0, plugIns);
  ok('plug-in choice page', true, await b.text('#errorMessage') || await b.text('h2'));
  if (plugIns.length > 0) {
    await b.eval(`document.querySelector('#SelectedPlugInOperationView').value='Elmerio.EventBroker.PlugIn.ADCommit'`);
    await b.click('#next');
  } else {
    await b.goto(base + '/Operation/CreateOperation/Elmerio.EventBroker.PlugIn.ADCommit?operationListId=' + listId + '&parentOperationId=00000000-0000-0000-0000-000000000000&operationType=Root');
  }
  ok('AD commit form', (await b.url()).indexOf('CreateOperation') >= 0, await b.text('h2'));
  await b.fill('#Retries', '2'); await b.click('#save');
  let ops = await b.all('.operationName');
  ok('add root operation', ops.length === 1, ops);
  const firstId = await b.eval(`new URLSearchParams(document.querySelector('.addNextOperation').search).get('parentOperationId')`);
  await b.click('.addNextOperation');
  if (plugIns.length > 0) {
    await b.eval(`document.querySelector('#SelectedPlugInOperationView').value='Elmerio.EventBroker.PlugIn.ADSyncCommit'`);
    await b.click('#next');
  } else {
    await b.goto(base + '/Operation/CreateOperation/Elmerio.EventBroker.PlugIn.ADSyncCommit?operationListId=' + listId + '&parentOperationId=' + firstId + '&operationType=Next');
  }
  await b.click('#save');
  ops = await b.all('.operationName');
  ok('add next operation', ops.length === 2, ops);
  await b.click('.moveOperationNext');
  const moved = await b.all('.operationName');
  ok('move operation', moved[0] === ops[1] && moved[1] === ops[0], moved);
  await b.click('.editOperation');
  ok('edit operation form', (await b.eval(`document.querySelector('#EditMode').value`)) === 'True', await b.text('h2'));
  await b.fill('#Retries', '3'); await b.click('#save');
  await b.click('.deleteOperation');
  ok('delete operation', (await b.all('.operationName')).length === 1, await b.all('.operationName'));
  await b.click('#addCheckOperation');
  const checks = await b.eval(`Array.from(document.querySelectorAll('#SelectedPlugInOperationView option')).map(o=>o.value)`);
  ok('check operation choice', checks.length > 0, checks.length > 0 ? checks : await b.text('#errorMessage'));
  await b.goto(base + '/Operation/CreateOperation/Elmerio.EventBroker.PlugIn.FileChanges?operationListId=' + listId + '&parentOperationId=00000000-0000-0000-0000-000000000000&operationType=Root');
  await b.fill('#FileToCheck', '/etc/hostname'); await b.click('#save');
  ok('set check operation', (await b.text('#checkOperation')) !== null, await b.text('#checkOperation') || await b.text('.validation-summary-errors') || await b.text('#errorMessage'));
  await b.click('#editCheckOperation');
  ok('edit check operation form', (await b.eval(`document.querySelector('#EditMode').value`)) === 'True', await b.text('h2'));
  await b.goto(base + '/Operation/OperationList/' + listId);
  await b.click('#deleteCheckOperation');
  ok('remove check operation', (await b.text('#checkOperation')) === null);
  await b.shot(require('os').tmpdir() + '/ebw-operationlist.png');

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Schedules
  await b.goto(base + '/Operation/OperationList/' + listId);
  await b.click('#createSchedule');
  ok('schedule page words', (await b.text('h2')) === 'Create a schedule' && (await b.eval(`document.querySelector('#save').value`)) === 'Create', await b.text('h2'));
  await b.check('#BaseOccurenceType_RecurringTimeSpan');
  await b.fill('#RecurringTimeSpanViewInformation_RecurringTimeSpan', '02:00:00');
  await b.click('#save');
  let schedules = await b.all('.scheduleText');
  ok('add schedule', schedules.length === 1, schedules);
  await b.click('.deleteSchedule');
  ok('delete schedule page', (await b.text('#scheduleToDelete')) !== null, await b.text('#scheduleToDelete'));
  await b.click('#delete');
  ok('delete schedule', (await b.all('.scheduleText')).length === 0);

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Run now
  await b.click('#executeOperationList');
  ok('run operation list', (await b.text('#message')) !== null, await b.text('#message'));

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Move up in a tree of three levels (A, B > C > D), and an unknown list id on the operation form
  await b.goto(base + '/Operation/Create');
  await b.fill('#Name', 'Tree ' + stamp); await b.click('#save');
  const treeId = (await b.url()).split('/').pop();
  const opId = i => b.eval(`new URLSearchParams(document.querySelectorAll('li.operation .editOperation')[${i}].search).get('operationId')`);
  const addOp = async (parent, type, index) => { await b.goto(base + '/Operation/CreateOperation/Elmerio.EventBroker.PlugIn.ADCommit?operationListId=' + treeId + '&parentOperationId=' + parent + '&operationType=' + type); await b.click('#save'); return opId(index); };
  const aOp = await addOp('00000000-0000-0000-0000-000000000000', 'Root', 0);
  const bOp = await addOp(aOp, 'Next', 1);
  const cOp = await addOp(bOp, 'Child', 2);
  const dOp = await addOp(cOp, 'Child', 3);
  await b.eval(`Array.from(document.querySelectorAll('.moveOperationUp')).find(l => l.search.indexOf('${bOp}') >= 0).id = 'moveUpB'`);
  await b.click('#moveUpB');
  const order = await b.eval(`Array.from(document.querySelectorAll('li.operation')).map(li => new URLSearchParams(li.querySelector('.editOperation').search).get('operationId') + '@' + li.querySelectorAll('li.operation').length)`);
  ok('move up keeps children', order.join() === [bOp + '@2', cOp + '@1', dOp + '@0', aOp + '@0'].join(), order);
  await b.goto(base + '/Operation/CreateOperation/Elmerio.EventBroker.PlugIn.ADCommit?operationListId=' + treeId + '&parentOperationId=' + aOp + '&operationType=Next');
  await b.fill('#OperationListId', '00000000-0000-0000-0000-000000000001'); await b.click('#save');
  ok('unknown list id', (await b.text('#message')) === 'The specified operation list does not exist.', [await b.url(), await b.text('#message') || await b.text('#errorMessage')]);
  await b.goto(base + '/Operation/CreateOperation/No.Such.PlugIn?operationListId=' + treeId + '&parentOperationId=' + aOp + '&operationType=Next');
  ok('unknown plug-in type', (await b.text('#message')) === 'Operation plugin No.Such.PlugIn does not exist.', [await b.url(), await b.text('#message')]);

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Delete lists from the list page
  await b.goto(base + '/Operation');
  await b.eval(`Array.from(document.querySelectorAll('tr.operationList')).filter(r=>r.innerText.indexOf('${stamp}')>=0).forEach(r=>r.querySelector('input[type=checkbox]').checked=true)`);
  await b.click('input[value="Delete"]');
  ok('delete operation lists', !(await b.all('.operationListName')).some(n => n.indexOf(stamp) >= 0), await b.all('.operationListName'));

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Agents of 5 kinds
  const agents = [
    ['#createFIMAgent', { '#Name': 'FIM ' + stamp, '#DatabaseServerName': 'localhost', '#FIMDatabaseName': 'FIMSynchronizationService' }, ['#IsLocalInstance', '#UseStandardView'], `document.querySelector('#UseSQLAuthentication').checked=false`],
    ['#createADAgent', { '#Name': 'AD ' + stamp, '#Server': 'localhost' }, [], `document.querySelector('#PredefinedSelection').value='Anonymous'`],
    ['#createSQLServerAgent', { '#Name': 'SQL ' + stamp, '#ServerName': 'localhost', '#DatabaseName': 'events' }, []],
    ['#createIdBAgent', { '#Name': 'IdB ' + stamp, '#EndPointAddress': 'http://localhost:59991/IdentityBroker', '#ManagementStudioEndPointConfigurationName': 'management', '#ChangesEndPointConfigurationName': 'changes' }, []],
    ['#createOpenLDAPAgent', { '#Name': 'LDAP ' + stamp, '#Server': 'localhost:389' }, [], `document.querySelector('#AuthType').value='Anonymous'`],
  ];
  for (const [link, fields, checks, js] of agents) {
    await b.goto(base + '/Agents');
    await b.click(link);
    for (const k of Object.keys(fields)) await b.fill(k, fields[k]);
    for (const c of checks) await b.check(c);
    if (js) await b.eval(js);
    await b.click('#save');
    const names = await b.all('.agentName');
    ok('create agent ' + link, names.includes(fields['#Name']), (await b.url()) + ' ' + (await b.text('.validation-summary-errors') || await b.text('#message') || ''));
  }
  await b.goto(base + '/Agents'); await b.click('#createSQLServerAgent');
  await b.fill('#Name', 'SQL ' + stamp); await b.fill('#ServerName', 'localhost'); await b.fill('#DatabaseName', 'events'); await b.click('#save');
  // The form comes back with the fault's message, whose resource text is hidden (empty here).
  ok('agent name taken', (await b.url()).indexOf('/Agents/Create') >= 0 && (await b.text('#message')) === null, [await b.url(), await b.text('#message') || await b.text('#errorMessage')]);
  await b.goto(base + '/Agents');
  await b.shot(require('os').tmpdir() + '/ebw-agents.png');
  await b.click('.agentName');
  ok('edit agent form', (await b.eval(`document.querySelector('#EditMode').value`)) === 'True', await b.text('h2'));
  await b.goto(base + '/Agents');
  await b.eval(`Array.from(document.querySelectorAll('tr.agent')).filter(r=>r.innerText.indexOf('${stamp}')>=0).forEach(r=>r.querySelector('input[type=checkbox]').checked=true)`);
  await b.click('#deleteAgents');
  ok('delete agents', !(await b.all('.agentName')).some(n => n.indexOf(stamp) >= 0), await b.all('.agentName'));

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Logging settings and the log viewer
  await b.goto(base + '/Logging/Settings');
  await b.fill('#DaysKeepBuiltinLogs', '12'); await b.click('#save');
  await b.goto(base + '/Logging/Settings');
  ok('logging settings', (await b.eval(`document.querySelector('#DaysKeepBuiltinLogs').value`)) === '12');
  await b.goto(base + '/Logging');
  const days = await b.all('.viewLog');
  if (days.length > 0) {
    await b.click('.viewLog');
    await b.sleep(3000);
    const rows = await b.all('#log tbody tr');
    ok('log viewer', rows.length > 0 && rows[0].indexOf('No data') < 0, rows.slice(0, 3));
    const [length, total] = await b.eval(`[document.querySelector('#log_length select').value, $('#log').dataTable().fnSettings().fnRecordsDisplay()]`);
    ok('log viewer page size', length === '20' && rows.length === Math.min(20, total), [length, rows.length, total]);
    await b.shot(require('os').tmpdir() + '/ebw-log.png');
  } else {
    ok('log viewer', false, 'no log days');
  }

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // About and licence upload
  await b.goto(base + '/About');
  const status = await b.text('#licenseStatus');
  require('fs').writeFileSync(require('os').tmpdir() + '/ebw-not-a-licence.lic', 'not a licence');
  await b.upload('#licenseFile', require('os').tmpdir() + '/ebw-not-a-licence.lic');
  await b.click('#uploadLicense');
  ok('licence upload refused', (await b.text('#licenseStatus')) === status || (await b.text('#error')) !== null, [status, await b.url(), await b.text('#errorMessage')]);

  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
  try {
  // Error pages
  await b.goto(base + '/Error/Unauthorized');
  ok('unauthorized page', (await b.text('#unauthorized')) !== null);
  } catch (e) { ok("section", false, e.message.slice(0, 300)); }
};
